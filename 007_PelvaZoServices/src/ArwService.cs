/*
 * Wraps an anti-ransomware controller obtained through dependency injection and exposes its state,
 * status, detection count and exclusion list to the rest of the application. The service gets no
 * controller at construction; it waits for a service-context event for the ARW component, resolves
 * the controller from that context and calls Init, or records error states if no context arrives.
 * Controller callbacks update the cached fields and then raise the matching public events, so the
 * properties already hold the new value inside handlers. Until a controller is resolved, every
 * controller call is skipped through null-conditional access and the query methods return empty or
 * default results.
 */
using DryIoc;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace PelvaZo.Services
{
    public partial class ARWService : IARWService
    {
        #region Constructors

        /// <summary>
        /// Subscribing to NewServiceContextCreated here is what later supplies the controller. The
        /// unsubscription service is given UnsubscribeViewModels under this class's name so
        /// subscribers can be detached centrally.
        /// </summary>
        public ARWService(IValreTec valreTec, IOSFacilities osFacilities, ILoggerFactory loggerFactory, IUnsubscriptionService unsubscriptionService)
        {
            valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
            _osFacilities = osFacilities;
            _valreTec = valreTec;
            _logger = loggerFactory.CreateLogger<ARWService>();
            unsubscriptionService.RegisterForUnsubscription(nameof(ARWService), UnsubscribeViewModels);
        }

        #endregion Constructors

        #region Events

        /// <inheritdoc />
        public event Action<_ArwState> ProtectionStateChanged;

        /// <inheritdoc />
        public event Action<_ArwStatus> ProtectionStatusChanged;

        /// <inheritdoc />
        public event Action<int> DetectionCountChanged;

        /// <inheritdoc />
        public event Action<ARWExclusionDetails> ExclusionAdded;

        /// <inheritdoc />
        public event Action<ARWExclusionDetails> ExclusionRemoved;

        /// <inheritdoc />
        public event Action<ARWExclusionDetails> ExclusionUpdated;

        /// <inheritdoc />
        public event Action ExclusionsCleared;

        /// <inheritdoc />
        public event Action<ARWThreatDetails> ThreatDetected;

        /// <inheritdoc />
        public event Action<ARWThreatDetails> ThreatStoppedButNotQuarantined;

        #endregion Events

        #region Public methods

        /// <inheritdoc />
        public _ArwState ProtectionState => _state;

        /// <inheritdoc />
        public _ArwStatus ProtectionStatus => _status;

        /// <inheritdoc />
        public int DetectionCount => _detectionCount;


        /// <inheritdoc />
        public bool IsProtectionEnabled =>
            GetProtectionStatus() switch
            {
                _ArwStatus.ARW_STATUS_PENDING => !_valreTec.DelayedStart,
                _ArwStatus.ARW_STATUS_ENABLED or _ArwStatus.ARW_STATUS_ENABLED_EXPLOIT_PACK_DISABLED => true,
                _ => false
            };

        /// <inheritdoc />
        public List<ARWExclusionDetails> GetExclusionList()
        {
            var ids = GetExclusionIds();

            // A null or empty id array gives an empty list; otherwise each id costs one further
            // GetExclusion call to the controller.
            return ids is null || ids.Length == 0 ? [] : ids.Select(id =>
            {
                GetExclusion(id, out var type, out var path);

                return new ARWExclusionDetails
                {
                    ID = id,
                    ExclusionType = type,
                    Data = path,
                };
            }).ToList();
        }

        /// <inheritdoc />
        public string[] GetExclusionIds() => _arwController?.GetExclusionIDs() ?? Array.Empty<string>();

        /// <inheritdoc />
        public void GetExclusion(string id, out _ArwExclusionType type, out string path)
        {
            // C# requires out parameters to be assigned before return, and the null-conditional
            // call below may be skipped, so these defaults are what callers get when no controller
            // is resolved.
            path = string.Empty;
            type = default;
            _arwController?.GetExclusion(id, out type, out path);
        }

        /// <inheritdoc />
        public void AddExclusion(_ArwExclusionType type, string data)
        {
            try
            {
                // Only COMException is caught, so other exception types reach the caller.
                _arwController?.AddExclusion(type, data);
            }
            catch (COMException e)
            {
                // Only log this error, as there are cases where a trigger or a configuration will try to add the same exclusion path twice
                _logger.LogWarning(e, "Exclusion with the same path already exists in ARWController");
            }
        }

        /// <inheritdoc />
        public void ClearExclusions()
        {
            try
            {
                _arwController?.ClearExclusions();
            }
            catch (COMException e)
            {
                // Failure is logged rather than thrown, so callers cannot tell whether the clear
                // happened.
                _logger.LogWarning(e, "Failed to clear ARW exclusions.");
            }

        }

        /// <inheritdoc />
        public void RemoveExclusion(string id)
        {
            try
            {
                _arwController?.RemoveExclusion(id);
            }
            catch (COMException e)
            {
                _logger.LogWarning(e, $"Failed to remove ARW exclusion {id}.");
            }
        }

        /// <inheritdoc />
        public void StartProtection() => _arwController?.StartProtection();

        /// <inheritdoc />
        public void StopProtection()
        {
            // A non-elevated process does not call the controller; it launches the assistant with
            // the disable switch and returns, leaving the actual stop to that process.
            if (!_osFacilities.IsThreadElevated())
            {
                _osFacilities.RunDraberiaAssistant("--DisableRw");
                return;
            }
                _arwController?.StopProtection();
        }

        #endregion

        private void UnsubscribeViewModels()
        {
            // Each call passes the event's current delegate and a lambda that removes one handler,
            // since an event's invocation list can only be changed from inside its declaring
            // class.
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProtectionStateChanged, del => ProtectionStateChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ProtectionStatusChanged, del => ProtectionStatusChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(DetectionCountChanged, del => DetectionCountChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ExclusionAdded, del => ExclusionAdded -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ExclusionRemoved, del => ExclusionRemoved -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ExclusionUpdated, del => ExclusionUpdated -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ExclusionsCleared, del => ExclusionsCleared -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ThreatDetected, del => ThreatDetected -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ThreatStoppedButNotQuarantined, del => ThreatStoppedButNotQuarantined -= del);
        }

        #region Private methods

        private void OnNewServiceContextCreated(IResolverContext resolverContext, _ControllerId controllerId)
        {
            // Contexts for other controller ids are ignored, so this handler can be raised for
            // every component without side effects.
            if (controllerId != _ControllerId.COMPONENT_ARW)
            {
                return;
            }

            if (resolverContext is null)
            {
                // These states are set without raising ProtectionStateChanged or
                // ProtectionStatusChanged, so subscribers see the error only by reading the
                // properties.
                SetErrorStates();
                _logger.LogWarning("Could not resolve ARWController, setting Error states.");
                return;
            }

            // The controller is replaced on each ARW context, and Init runs after it is assigned
            // so it can work with the new instance.
            _arwController = resolverContext.Resolve<IArwControllerX>();
            Init();
            _logger.LogInformation("ARWService initialized.");
        }


        private void SetErrorStates()
        {
            _state = _ArwState.ARW_STATE_ERROR;
            _status = _ArwStatus.ARW_STATUS_ERROR;
        }

        private void OnStateChangedCallback(_ArwState newState)
        {
            // The field is written before the event fires, so a handler reading ProtectionState
            // sees the new state.
            _state = newState;
            ProtectionStateChanged?.Invoke(_state);
        }

        private void OnStatusChangedCallback(_ArwStatus newStatus)
        {
            _status = newStatus;
            ProtectionStatusChanged?.Invoke(_status);
        }

        private void OnExclusionsUpdated(_ArwExclusionEventType eventType, string id, _ArwExclusionType exclusionType, string Data)
        {
            // Add, remove and update carry the exclusion details; clear carries none, and any
            // other event type is ignored.
            switch (eventType)
            {
                case _ArwExclusionEventType.ARW_EXCLUSION_EVENT_ADD:
                    var addData = new ARWExclusionDetails
                    {
                        ID = id,
                        ExclusionType = exclusionType,
                        Data = Data
                    };
                    ExclusionAdded?.Invoke(addData);
                    break;

                case _ArwExclusionEventType.ARW_EXCLUSION_EVENT_REMOVE:
                    var removeData = new ARWExclusionDetails
                    {
                        ID = id,
                        ExclusionType = exclusionType,
                        Data = Data
                    };
                    ExclusionRemoved?.Invoke(removeData);
                    break;

                case _ArwExclusionEventType.ARW_EXCLUSION_EVENT_UPDATE:
                    var updateData = new ARWExclusionDetails
                    {
                        ID = id,
                        ExclusionType = exclusionType,
                        Data = Data
                    };
                    ExclusionUpdated?.Invoke(updateData);
                    break;

                case _ArwExclusionEventType.ARW_EXCLUSION_EVENT_CLEAR:
                    ExclusionsCleared?.Invoke();
                    break;
            }
        }

        private void OnDetectionCountCallback(int totalDetections)
        {
            _detectionCount = totalDetections;
            DetectionCountChanged?.Invoke(_detectionCount);
        }

        /// <summary>
        /// A detection reported through this callback raises ThreatDetected.
        /// </summary>
        private void OnThreatDetectedCallbackV2(string detectionId, string threatName, string objectName)
        {
            var higgsData = new ARWThreatDetails
            {
                DetectionId = detectionId,
                ThreatName = threatName,
                ObjectName = objectName
            };
            ThreatDetected?.Invoke(higgsData);
        }

        /// <summary>
        /// Same data as OnThreatDetectedCallbackV2, but routed to ThreatStoppedButNotQuarantined so
        /// subscribers can tell the two outcomes apart.
        /// </summary>
        private void OnThreatDetectedCallbackExV2(string detectionId, string threatName, string objectName)
        {
            var higgsData = new ARWThreatDetails
            {
                DetectionId = detectionId,
                ThreatName = threatName,
                ObjectName = objectName
            };
            ThreatStoppedButNotQuarantined?.Invoke(higgsData);
        }

        /// <summary>
        /// Any state other than enabled reports DISABLED whatever the cached status is. For
        /// example, state ENABLED with status PENDING returns PENDING, which IsProtectionEnabled
        /// treats as enabled only when DelayedStart is false, while state ERROR with status ENABLED
        /// returns DISABLED.
        /// </summary>
        private _ArwStatus GetProtectionStatus() =>
            ProtectionState is not _ArwState.ARW_STATE_ENABLED
                ? _ArwStatus.ARW_STATUS_DISABLED
                : ProtectionStatus;

        #endregion

        #region Private consts and fields

        /// <summary>
        /// Null until an ARW service context is received, and not readonly because each new context
        /// replaces it.
        /// </summary>
        private IArwControllerX _arwController;
        private readonly IOSFacilities _osFacilities;

        private readonly ILogger _logger;
        /// <summary>
        /// Both hold their enum defaults until the first callback or SetErrorStates assigns them.
        /// </summary>
        private _ArwState _state;
        private _ArwStatus _status;
        /// <summary>
        /// Replaced wholesale by OnDetectionCountCallback with the total it receives, not
        /// incremented.
        /// </summary>
        private int _detectionCount = 0;
        private readonly IValreTec _valreTec;

        #endregion
    }
}
