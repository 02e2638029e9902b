/*
 * Drives a dialog that offers more device seats on a subscription and reports its use as analytics
 * events. Navigating to it stores the caller's navigationSource and logs a show event. Buy opens a
 * licensing link in the browser when one is available, logs the launch and then logs a close,
 * while Maybe later and Close only log a close. Every action ends by publishing
 * CloseSecondaryModalEvent, and each Source string joins the stored source, the fixed dialog name
 * and the button's automation ID with dots.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Events;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using System;
using PelvaZo.Core.Interfaces;

namespace PelvaZo.ViewModels
{
    public class BuyMoreDevicesOneSubscriptionViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private string _navigationSource;
        /// <summary>
        /// Fixed dialog name, used as the event Content and as a prefix in every Source string.
        /// </summary>
        private readonly string _rootTelemetry = "dialogBuyMoreDevices";

        private readonly IEventAggregator _eventAggregator;
        private readonly IOSFacilities _osFacilities;
        private readonly IEnvironmentService _environmentService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly ILicenseService _licenseService;
        private readonly ILicensingUrlService _licensingUrlService;
        
        private DelegateCommand<string> _buyCommand;
        private DelegateCommand<string> _manageDevicesCommand;
        private DelegateCommand<string> _closeCommand;
        
        #region Constructor
        public BuyMoreDevicesOneSubscriptionViewModel(IEventAggregator eventAggregator, IOSFacilities osFacilities, IEnvironmentService environmentService, IAmplitudeService amplitudeService, ILicenseService licenseService, ILicensingUrlService licensingUrlService)
        {
            _eventAggregator = eventAggregator;
            _osFacilities = osFacilities;
            _environmentService = environmentService;
            _amplitudeService = amplitudeService;
            _licenseService = licenseService;
            _licensingUrlService = licensingUrlService;
        }

        #region Commands

        public DelegateCommand<string> BuyCommand =>
            _buyCommand ??= new DelegateCommand<string>(ExecuteBuyCommand);

        /// <summary>
        /// Cached in its own field but bound to the same handler as CloseCommand, so both buttons
        /// log the same close event and dismiss the dialog.
        /// </summary>
        public DelegateCommand<string> MaybeLaterCommand =>
            _manageDevicesCommand ??= new DelegateCommand<string>(ExecuteCloseCommand);

        public DelegateCommand<string> CloseCommand =>
            _closeCommand ??= new DelegateCommand<string>(ExecuteCloseCommand);

        /// <summary>
        /// Implementation to control whether or not multiple requests of the same type will cause navigation or not.
        /// </summary>
        /// <returns>true if the View will be re-used for the navigation request, false if a new instance will be used for navigation request</returns>
        public bool KeepAlive => false;
        #endregion
        #endregion
        #region Navigation Methods

        /// <summary>
        /// Called when the User navigates to this view.
        /// </summary>
        /// <param name="navigationContext"></param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A navigation without parameters leaves the source null. It is sent as null in the
            // show event, and string concatenation treats it as empty in Buy's launch source,
            // giving ".dialogBuyMoreDevices.Y".
            _navigationSource = navigationContext.Parameters?.GetValue<string>("navigationSource");
            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties()
            {
                Source = _navigationSource,
                Content = _rootTelemetry
            });
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Do nothing
        }

        #endregion
        #region Functions

        private void ExecuteBuyCommand(string automationId)
        {
            // The link is requested with a fixed tag string. A null or empty result skips opening
            // the browser and the launch event, but the close event and the dismissal still
            // happen. A non-empty link that is malformed makes the Uri constructor throw before
            // anything is logged.
            var buyUrl = _licensingUrlService.GetAdditionalSeatsLink("mb5-ta-otherdevices-ams");
            if (!string.IsNullOrEmpty(buyUrl))
            {
                _osFacilities.OpenUrl(new Uri(buyUrl));
                // With a stored source X and a button ID Y, the launch Source is
                // X.dialogBuyMoreDevices.Y. The close event below omits the navigation source.
                _amplitudeService.AddEvent("Launch Page", new AmplitudeEventProperties()
                {
                    Source = _navigationSource + "." + _rootTelemetry+ "." + automationId,
                    Type = "additionalSeats"
                });
            }
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties()
            {
                Source = _rootTelemetry+ "." + automationId,
                Content = _rootTelemetry
            });
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        private void ExecuteCloseCommand(string automationId)
        {
            // A null automation ID sends a null Source rather than a string ending in a dot.
            string source = automationId is not null ? _rootTelemetry + "." + automationId : null;
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties()
            {
                Source = source,
                Content = _rootTelemetry
            });
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        #endregion
    }
}
