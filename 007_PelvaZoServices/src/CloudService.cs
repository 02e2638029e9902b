/*
 * Mirrors the cloud controller's allow-data-collection setting and raises
 * AllowDataCollectionChanged when it changes. The controller is resolved and Init runs when a new
 * service context is created for the cloud controller id. Writes go to the controller, and the
 * cached value changes only when OnUpdateCtlrConfigChanged reports the new value.
 */
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using Draberia.Protection.Interop;
using DryIoc;
using System;

namespace PelvaZo.Services
{
    public partial class CloudService : ICloudService
    {
        private ICloudControllerX _cloudController;
        /// <summary>
        /// Last value reported by the controller, written only in OnUpdateCtlrConfigChanged.
        /// </summary>
        private bool _allowDataCollection;

        public event Action<bool> AllowDataCollectionChanged;

        public bool AllowDataCollection
        {
            get => _allowDataCollection;
            set
            {
                // The setter passes the request to the controller without updating the cached
                // field, so the getter keeps returning the old value until the controller reports
                // the change back.
                if (_allowDataCollection != value)
                {
                    _cloudController.AllowDataCollection = value;
                }
            }
        }

        public CloudService(IValreTec valreTec, IUnsubscriptionService unsubscriptionService)
        {
            valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
            // Under this key, the unsubscription service can later call UnsubscribeViewModels to
            // detach handlers from AllowDataCollectionChanged.
            unsubscriptionService.RegisterForUnsubscription("CloudService", UnsubscribeViewModels);
        }

        private void UnsubscribeViewModels()
        {
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(
                AllowDataCollectionChanged, d => AllowDataCollectionChanged -= d);
        }

        private void OnNewServiceContextCreated(DryIoc.IResolverContext resolverContext, _ControllerId controllerId)
        {
            // Contexts for other controllers are ignored, so only the cloud controller's context
            // replaces _cloudController and runs Init again.
            if (controllerId != _ControllerId.ControllerIdCloud)
            {
                return;
            }
            _cloudController = resolverContext.Resolve<ICloudControllerX>();
            Init();
        }

        private void OnUpdateCtlrConfigChanged(_UpdateCtlrConfigOptionName configOptionName, object value)
        {
            if (configOptionName == _UpdateCtlrConfigOptionName._UpdateCtlrConfigOptionName_AllowDataCollection)
            {
                // For this option the value must be a boxed bool, or the cast throws
                // InvalidCastException.
                var allowCollection = (bool)value;
                // The event fires only on a real change, so reporting true after true fires
                // nothing.
                if (_allowDataCollection != allowCollection)
                {
                    _allowDataCollection = allowCollection;
                    AllowDataCollectionChanged?.Invoke(allowCollection);
                }
            }
        }
    }
}
