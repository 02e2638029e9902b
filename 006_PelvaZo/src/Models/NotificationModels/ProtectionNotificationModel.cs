/*
 * Turns events from the RTP, ARW, AE and MWAC services and the clean service into user
 * notifications. Going by the properties below, these are the malware, ransomware, exploit and web
 * protection layers. The constructor stores the services and subscribes handlers to their threat,
 * prompt, clean and status events. It then runs a startup disabled-protection check followed by a
 * failure check. Threat handlers mostly build one notification each and pass it to the
 * notifications manager, and exploit and quarantine handlers share a detection list so one item
 * does not notify twice. Status handlers either show a support tool notification on failure or
 * start a 20 second timer that shows a throttled protection-disabled notification if a layer is
 * still initializing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using Draberia.Protection.Interop;

namespace PelvaZo.Models.NotificationModels
{
    public class ProtectionNotificationModel
    {
        private readonly ILicenseService _licenseService;
        private readonly IPoliciesService _policiesService;
        private readonly IUpdateService _updateService;
        private readonly IRTPService _rtpService;
        private readonly IAEService _aeService;
        private readonly IARWService _arwService;
        private readonly IMWACService _mwacService;
        private readonly ICleanService _cleanService;
        private readonly IValreTec _valreTec;
        private readonly INotificationsManager _notificationsManager;
        private readonly ICustomizationService _customizationService;
        private readonly ITimerService _timerService;
        private readonly ICymeTro _cymeTro;
        private readonly INotificationSuppressionService _notificationSuppressionService;
        private readonly IMwacNotificationGroupingService _mwacNotificationGroupingService;
        private readonly IAmplitudeService _amplitudeService;

        /// <summary>
        /// Notification types passed to the suppression list lookup for an MWAC event's process, so
        /// both MWAC notification kinds share one per-app suppression setting.
        /// </summary>
        private readonly IEnumerable<NotificationType> _mwacNotifications =
        [
            NotificationType.WebsiteBlockedNotification,
            NotificationType.MwacActionPromptedNotification
        ];

        /// <summary>
        /// True only while the clean service reports PRODUCT_CLEANING_IN_PROGRESS.
        /// OnQuarantineItemAdded drops every event while it is set, so items quarantined during a
        /// clean produce no per-item notification and leave detection counts unchanged.
        /// </summary>
        private bool _isCleaning;

        /// <summary>
        /// Seconds a layer may stay in an initializing status before the protection-disabled
        /// notification is shown.
        /// </summary>
        private const int LAYER_STOPPING_TIMER_SECONDS = 20;
        /// <summary>
        /// Pending delayed check per layer. The status handlers dispose the old one before creating
        /// a new one, so at most one check per layer is pending and a repeated initializing event
        /// restarts the 20 second wait.
        /// </summary>
        private IDisposable? _aeTimer;
        private IDisposable? _arwTimer;
        private IDisposable? _mwacTimer;
        private IDisposable? _rtpTimer;
        
        /// <summary>
        /// Items already notified through OnExploitBlocked, matched by app name or file path.
        /// OnQuarantineItemAdded also reads and updates this list, so the same item does not
        /// produce both an exploit and a quarantine notification.
        /// </summary>
        private readonly List<Detection> _detections = [];
        /// <summary>
        /// Guards the last-shown time so the one minute throttle check and its update happen
        /// together. The MinValue start lets the first call through.
        /// </summary>
        private readonly object _protectionDisabledNotificationLock = new object();
        private DateTime _protectionDisabledNotificationLastShown = DateTime.MinValue;

        public ProtectionNotificationModel(
                ILicenseService licenseService,
                IPoliciesService policiesService,
                IUpdateService updateService,
                IRTPService rtpService,
                IAEService aeService,
                IARWService arwService,
                IMWACService mwacService,
                ICleanService cleanService,
                IValreTec valreTec,
                INotificationsManager notificationsManager,
                ICustomizationService customizationService,
                ITimerService timerService,
                ICymeTro cymeTro,
                INotificationSuppressionService notificationSuppressionService,
                IMwacNotificationGroupingService mwacNotificationGroupingService,
                IAmplitudeService amplitudeService)
        {
            // Services
            _licenseService = licenseService;
            _policiesService = policiesService;
            _updateService = updateService;
            _rtpService = rtpService;
            _aeService = aeService;
            _arwService = arwService;
            _mwacService = mwacService;
            _cleanService = cleanService;
            _valreTec = valreTec;
            _notificationsManager = notificationsManager;
            _customizationService = customizationService;
            _timerService = timerService;
            _cymeTro = cymeTro;
            _notificationSuppressionService = notificationSuppressionService;
            _mwacNotificationGroupingService = mwacNotificationGroupingService;
            _amplitudeService = amplitudeService;

            // Service events subscription
            _aeService.ExploitBlocked += OnExploitBlocked;
            _arwService.ThreatDetected += OnArwThreatQuarantined;
            _arwService.ThreatStoppedButNotQuarantined += OnArwThreatStopped;
            _cleanService.QuarantineItemAdded += OnQuarantineItemAdded;
            _mwacService.WebsiteBlocked += OnWebsiteBlocked;
            _mwacService.MwacActionPrompted += OnMWACActionPrompted;
            _rtpService.ThreatDetected += OnRTPThreatDetected;
            _rtpService.ThreatDetectedV2 += OnRtpThreatDetectedV2;
            _rtpService.ActionPrompted += OnRTPActionPrompted;
            _rtpService.ActionPromptedV2 += OnRtpActionPromptedV2;
            _rtpService.ScriptCLIDetected += OnRTPBlockedWithoutQuarantine;
            _cleanService.MassUnquarantineComplete += OnMassUnquarantineCompleted;

            // Protection status subscription
            _aeService.ProtectionStatusChanged += OnAEStatusChanged;
            _arwService.ProtectionStatusChanged += OnARWStatusChanged;
            _mwacService.ProtectionStatusChanged += OnMWACStatusChanged;
            _rtpService.ProtectionStatusChanged += OnRTPStatusChanged;

            _cleanService.CleanStateChanged += OnCleanStateChanged;

            // The disabled-protection check runs first, then the failure check, and each can add
            // its own notification.
            HandleStartupNotifications();

            CheckControllerStatus();
        }

        /// <summary>
        /// Each is true for any state other than the plain enabled one, so a restart-needed or
        /// disabled state also counts as disabled.
        /// </summary>
        public bool MalwareProtectionDisabled => !(_rtpService.State is _RTPState.RTP_ENABLED);
        public bool RansomwareProtectionDisabled => !(_arwService.ProtectionState is _ArwState.ARW_ENABLED);
        public bool ExploitProtectionDisabled => !(_aeService.ProtectionState is _AeState.AE_ENABLED);
        public bool WebProtectionDisabled => !(_mwacService.ProtectionState is _MwacState.MWAC_ENABLED);

        private void HandleStartupNotifications()
        {
            // A layer counts as ready once its status is a finished success, whether it ended
            // enabled or disabled.
            bool rtpReady = _rtpService.Status is _RTPStatus.RTP_FINISHED_ENABLED_SUCCESS
                                               or _RTPStatus.RTP_FINISHED_DISABLED_SUCCESS;
            bool ransomwareReady = _arwService.ProtectionStatus is _ArwStatus.ARW_FINISHED_ENABLED_SUCCESS
                or _ArwStatus.ARW_FINISHED_DISABLED_SUCCESS;
            bool exploitReady = _aeService.ProtectionStatus is _AeStatus.AE_FINISHED_ENABLED_SUCCESS
                or _AeStatus.AE_FINISHED_DISABLED_SUCCESS;
            bool webReady = _mwacService.ProtectionStatus is _MwacStatus.MWAC_FINISHED_ENABLED_SUCCESS
                or _MwacStatus.MWAC_FINISHED_DISABLED_SUCCESS;

            // True when all four layers are ready in the sense above, including layers that
            // finished disabled. The non-short-circuit & only combines bools that were already
            // computed.
            bool isAllProtectionEnabled = rtpReady & ransomwareReady & exploitReady & webReady;
            bool isSplunkTag = _customizationService.GetCustomizations(CustomizableModule.Resources)
                .Contains(CustomizationType.ProtectionDisabledNotification);

            // No notification without premium features, or when every layer finished successfully.
            if (!_licenseService.HasPremiumFeatures || isAllProtectionEnabled) return;
            // Also skipped when policy hides real-time notifications, a component update is
            // running, or DelayedStart is set. It is skipped as well when the exploit layer is not
            // ready and the ProtectionDisabledNotification customization is present.
            if (!_policiesService.ShowRealTimeNotification ||
                _updateService.IsComponentUpdateInProgress ||
                _valreTec.DelayedStart ||
                (!exploitReady & isSplunkTag)) return;

            DisplayProtectionDisabledNotification();
        }

        private void OnExploitBlocked(ExploitBlockNotificationDetails details)
        {
            string telemetryName = "ExploitBlockedNotification";
            // A match on either the app name or the file path counts as the same item.
            Detection? detection = _detections.FirstOrDefault(x => x.AppName == details.AppDisplayName || x.FilePath == details.BlockedFileName);
            if (detection is not null)
            {
                // Example: event A notifies and records count 1, then a quarantine of A raises the
                // count to 2. The next A event removes the entry without notifying, so a later A
                // notifies again. While the count stays at 1, repeated A events are dropped.
                // Because Detection is a record, Remove matches by field values.
                if (detection.TimesTriedToShow == 2) _detections.Remove(detection);

                return;
            }

            _notificationsManager.Add(new ExploitBlockedNotification(telemetryName, details));

            Detection newDetection = new Detection()
            {
                AppName = details.AppDisplayName,
                FilePath = details.BlockedFileName,
                TimesTriedToShow = 1
            };

            _detections.Add(newDetection);
        }

        private void OnArwThreatQuarantined(ARWThreatDetails details)
        {
            string rootTelemetry = "ARWBlockedNotification";
            _notificationsManager.Add(new ArwThreatNotification(rootTelemetry, details, false));
        }

        private void OnArwThreatStopped(ARWThreatDetails details)
        {
            string rootTelemetry = "ARWBlockedNotification";
            _notificationsManager.Add(new ArwThreatNotification(rootTelemetry, details, true));
        }

        private void OnQuarantineItemAdded(QuarantineItemAddedDetails details)
        {
            string telemetryName = "RTPBlockedNotification";

            // Ignored entirely while cleaning, including the count update below.
            if (_isCleaning) return;

            var detection = _detections.FirstOrDefault(x => x.AppName == details.ThreatName ||
                                                            x.FilePath == details.ObjectPath);

            // A match means an exploit notification already covered this item. The count is bumped
            // so the next exploit event for it clears the entry, and nothing is shown here.
            if (detection is not null)
            {
                detection.TimesTriedToShow += 1;
                return;
            }

            _notificationsManager.Add(new QuarantineItemAddedNotification(telemetryName, details));
        }

        private void OnRTPBlockedWithoutQuarantine(RTPThreatDetails details)
        {
            string rootTelemetry = "RTPBlockedNotification";
            // Passes false, where OnRTPThreatDetected passes true for the same notification type.
            _notificationsManager.Add(new RtpThreatNotification(rootTelemetry, details, false));
        }

        private bool SuppressMwacNotification(string processPath)
        {
            // The property pattern is false for a null model, so a missing settings model never
            // suppresses.
            NotificationsSettings mwacSettings = _cymeTro.GetModel<NotificationsSettings>();

            return mwacSettings is { SuppressMwacNotificationsForSelectedApps: true } &&
                   _notificationSuppressionService.IsAppInSuppressionList(processPath, _mwacNotifications);
        }

        private void OnWebsiteBlocked(WebsiteBlockedNotificationDetails details)
        {
            if (SuppressMwacNotification(details.ProcessPath)) return;

            var customizations = _customizationService.GetCustomizations(CustomizableModule.MWAC);

            // Either customization enrolls the event in the grouping experiment. Test1 selects the
            // test arm, and test2 alone selects the control arm.
            bool groupingTest1 = customizations.Contains(CustomizationType.MwacNotificationGroupingTest1);
            bool groupingTest2 = customizations.Contains(CustomizationType.MwacNotificationGroupingTest2);

            if (groupingTest1 || groupingTest2)
            {
                HandleMwacNotificationGroupingExperiment(details, "WebsiteBlockedNotification", groupingTest1);
                return;
            }

            _notificationsManager.Add(new WebsiteBlockedNotification("WebsiteBlockedNotification", details));
        }

        private void HandleMwacNotificationGroupingExperiment(WebsiteBlockedNotificationDetails details, string rootTelemetry, bool isTest)
        {
            // PUP detections bypass the experiment: they are shown as usual and no analytics event
            // is sent.
            if (details.ThreatCategory == (int)ThreatCategory.PUP)
            {
                _notificationsManager.Add(new WebsiteBlockedNotification(rootTelemetry, details));
                return;
            }

            bool isWhitelisted = _mwacNotificationGroupingService.IsWhitelisted(details.ProcessPath);
            string processName = _mwacNotificationGroupingService.GetProcessFileName(details.ProcessPath);
            // The domain is preferred, and a null or whitespace domain falls back to the IP
            // address.
            string site = !string.IsNullOrWhiteSpace(details.Domain) ? details.Domain : details.IpAddress;

            // The level stays None for the control arm and for processes that are not whitelisted,
            // so only the test arm with a whitelisted process consults the grouping service.
            MwacNotificationLevel notificationLevel = MwacNotificationLevel.None;
            if (isTest && isWhitelisted)
            {
                notificationLevel = _mwacNotificationGroupingService.GetNotificationLevelForDetection(
                    processName,
                    site);
            }

            // Only Low suppresses the local notification. Example: test1, whitelisted and level
            // Low gives no notification but an event with Notification false. The control arm
            // gives None, so the notification is shown.
            bool showLocalNotification = notificationLevel != MwacNotificationLevel.Low;
            string variant = isTest ? "test1" : "control";

            if (showLocalNotification)
            {
                _notificationsManager.Add(new WebsiteBlockedNotification(rootTelemetry, details)
                {
                    NotificationLevel = notificationLevel,
                    ExperimentId = "solsalix-13879",
                    Variant = variant
                });
            }

            // Sent for every non-PUP event in either arm, whether or not a notification was shown.
            _amplitudeService.AddEvent("MWACBlockedDetected", new AmplitudeEventProperties
            {
                App = processName,
                Site = site,
                Whitelisted = isWhitelisted,
                Notification = showLocalNotification,
                ExperimentId = "solsalix-13879",
                Variant = variant
            });
        }

        private void OnMWACActionPrompted(MwacActionPromptedDetails details)
        {
            // The prompt's ObjectName serves as the process path for the suppression lookup.
            if (SuppressMwacNotification(details.ObjectName)) return;

            string rootTelemetry = "GeneralBlockNotification";
            _notificationsManager.Add(new MwacActionPromptedNotification(rootTelemetry, details));
        }

        private void OnRTPThreatDetected(RTPThreatDetails details)
        {
            string rootTelemetry = "RTPBlockedNotification";
            // Without auto clean, no notification is shown for this event.
            if (!_rtpService.AutoClean) return;

            _notificationsManager.Add(new RtpThreatNotification(rootTelemetry, details, true));
        }

        private void OnRtpThreatDetectedV2(RTPThreatDetailsV2 details)
        {
            string rootTelemetry = "RTPBlockedNotificationV2";
            if (!_rtpService.AutoClean) return;

            // NONE and AMSI share the AMSI notification, ALL maps to the blocked driver
            // notification, and any other threat type shows nothing.
            switch (details.ThreatType)
            {
                case _RTPDetectedThreatType.RTP_THREAT_TYPE_NONE:
                case _RTPDetectedThreatType.RTP_THREAT_TYPE_AMSI:
                    _notificationsManager.Add(new RtpThreatAmsiNotification(rootTelemetry, details));
                    return;

                case _RTPDetectedThreatType.RTP_THREAT_TYPE_ALL:
                    _notificationsManager.Add(new RtpThreatBlockedDriverNotification(rootTelemetry, details));
                    return;

                default:
                    return;
            }
        }

        private void OnRTPActionPrompted(RTPActionPromptedDetails details)
        {
            string rootTelemetry = "GeneralBlockNotification";
            _notificationsManager.Add(new RtpActionPromptedNotification(rootTelemetry, details));
        }

        private void OnRtpActionPromptedV2(RTPActionPromptedDetailsV2 details)
        {
            string rootTelemetry = "GeneralBlockNotificationV2";
            // Same type mapping as OnRtpThreatDetectedV2 but with no AutoClean check, so prompts
            // show either way.
            switch (details.ThreatType)
            {
                case _RTPDetectedThreatType.RTP_THREAT_TYPE_NONE:
                case _RTPDetectedThreatType.RTP_THREAT_TYPE_AMSI:
                    _notificationsManager.Add(new RtpActionPromptedAmsiNotification(rootTelemetry, details));
                    return;
                case _RTPDetectedThreatType.RTP_THREAT_TYPE_ALL:
                    _notificationsManager.Add(new RtpActionPromptedBlockedDriverNotification(rootTelemetry, details));
                    return;
                default:
                    return;
            }
        }

        private void OnAEStatusChanged(_AeStatus status)
        {
            // Status changes are ignored without premium features.
            if (!_licenseService.HasPremiumFeatures) return;

            switch (status)
            {
                // A product failure while ending either enabled or disabled shows the support tool
                // notification, passing false for displayWhenUiVisible.
                case _AeStatus.AE_FINISHED_ENABLED_PRODUCT_FAILURE:
                case _AeStatus.AE_FINISHED_DISABLED_PRODUCT_FAILURE:
                    DisplayMBSTNotificationForRTPFailures(false);
                    return;
                // Only the enabled-initializing status starts the check. Other statuses leave any
                // pending timer in place.
                case _AeStatus.AE_FINISHED_ENABLED_PRODUCT_INITIALIZING:
                    _aeTimer?.Dispose();
                    // After 20 seconds the callback rereads the live status and notifies only if
                    // the layer is still initializing, enabled or disabled. If the status moved on
                    // in the meantime, the check does nothing.
                    _aeTimer = _timerService.CreateTimer(TimeSpan.FromSeconds(LAYER_STOPPING_TIMER_SECONDS), () =>
                    {
                        _AeStatus newStatus = _aeService.ProtectionStatus;
                        if (newStatus is _AeStatus.AE_FINISHED_ENABLED_PRODUCT_INITIALIZING
                            or _AeStatus.AE_FINISHED_DISABLED_PRODUCT_INITIALIZING)
                        {
                            DisplayProtectionDisabledNotification();
                        }
                    });
                    return;
            }
        }

        private void OnARWStatusChanged(_ArwStatus status)
        {
            if (!_licenseService.HasPremiumFeatures) return;

            switch (status)
            {
                // Same handling as the AE layer: failures show the support tool notification, and
                // enabled-initializing starts the delayed check.
                case _ArwStatus.ARW_FINISHED_ENABLED_PRODUCT_FAILURE:
                case _ArwStatus.ARW_FINISHED_DISABLED_PRODUCT_FAILURE:
                    DisplayMBSTNotificationForRTPFailures(false);
                    return;
                case _ArwStatus.ARW_FINISHED_ENABLED_PRODUCT_INITIALIZING:
                    // Replacing the timer restarts the 20 second window for this layer only; the
                    // other layers' timers are independent.
                    _arwTimer?.Dispose();
                    _arwTimer = _timerService.CreateTimer(TimeSpan.FromSeconds(LAYER_STOPPING_TIMER_SECONDS), () =>
                    {
                        _ArwStatus newStatus = _arwService.ProtectionStatus;
                        if (newStatus is _ArwStatus.ARW_FINISHED_ENABLED_PRODUCT_INITIALIZING
                            or _ArwStatus.ARW_FINISHED_DISABLED_PRODUCT_INITIALIZING)
                        {
                            DisplayProtectionDisabledNotification();
                        }
                    });
                    return;
            }
        }

        private void OnMWACStatusChanged(_MwacStatus status)
        {
            if (!_licenseService.HasPremiumFeatures) return;

            switch (status)
            {
                // Same handling as the AE layer, for the MWAC status values.
                case _MwacStatus.MWAC_FINISHED_ENABLED_PRODUCT_FAILURE:
                case _MwacStatus.MWAC_FINISHED_DISABLED_PRODUCT_FAILURE:
                    DisplayMBSTNotificationForRTPFailures(false);
                    return;
                case _MwacStatus.MWAC_FINISHED_ENABLED_PRODUCT_INITIALIZING:
                    // A repeated initializing event disposes the pending check and starts a fresh
                    // one.
                    _mwacTimer?.Dispose();
                    _mwacTimer = _timerService.CreateTimer(TimeSpan.FromSeconds(LAYER_STOPPING_TIMER_SECONDS), () =>
                    {
                        _MwacStatus newStatus = _mwacService.ProtectionStatus;
                        if (newStatus is _MwacStatus.MWAC_FINISHED_ENABLED_PRODUCT_INITIALIZING
                            or _MwacStatus.MWAC_FINISHED_DISABLED_PRODUCT_INITIALIZING)
                        {
                            DisplayProtectionDisabledNotification();
                        }
                    });
                    return;
            }
        }

        private void OnRTPStatusChanged(_RTPStatus status)
        {
            if (!_licenseService.HasPremiumFeatures) return;

            switch (status)
            {
                // Same handling as the other layers, for the RTP status values.
                case _RTPStatus.RTP_FINISHED_ENABLED_PRODUCT_FAILURE:
                case _RTPStatus.RTP_FINISHED_DISABLED_PRODUCT_FAILURE:
                    DisplayMBSTNotificationForRTPFailures(false);
                    return;
                case _RTPStatus.RTP_FINISHED_ENABLED_PRODUCT_INITIALIZING:
                    _rtpTimer?.Dispose();
                    _rtpTimer = _timerService.CreateTimer(TimeSpan.FromSeconds(LAYER_STOPPING_TIMER_SECONDS), () =>
                    {
                        // RTP is reread through Status, the same property the startup check uses
                        // for this service.
                        _RTPStatus newStatus = _rtpService.Status;
                        if (newStatus is _RTPStatus.RTP_FINISHED_ENABLED_PRODUCT_INITIALIZING
                            or _RTPStatus.RTP_FINISHED_DISABLED_PRODUCT_INITIALIZING)
                        {
                            DisplayProtectionDisabledNotification();
                        }
                    });
                    return;
            }
        }

        private void CheckControllerStatus()
        {
            // Reads the same customization as the startup disabled-protection check.
            bool isSplunkTag = _customizationService.GetCustomizations(CustomizableModule.Resources)
                .Contains(CustomizationType.ProtectionDisabledNotification);

            // Skipped on delayed start, without premium features, or when the exploit layer ended
            // enabled with a product failure and the ProtectionDisabledNotification customization
            // is present.
            if (_valreTec.DelayedStart || !_licenseService.HasPremiumFeatures ||
                (_aeService.ProtectionStatus is _AeStatus.AE_FINISHED_ENABLED_PRODUCT_FAILURE && isSplunkTag)) return;

            // The pattern binds before the &&: State must be enabled or restart-needed, and Status
            // must be an enabled product failure.
            bool rtpRemediationFailedAndRestartNeeded =
                _rtpService.State is _RTPState.RTP_ENABLED
                                  or _RTPState.RTP_ENABLED_RESTART_NEEDED
                && _rtpService.Status is _RTPStatus.RTP_FINISHED_ENABLED_PRODUCT_FAILURE;

            // Each later layer is checked only while no earlier failure was found, and only when
            // its state is enabled or restart-needed. The first failing layer decides the result.
            if (!rtpRemediationFailedAndRestartNeeded && _aeService.ProtectionState is _AeState.AE_ENABLED
                                                                                    or _AeState.AE_ENABLED_RESTART_NEEDED)
                rtpRemediationFailedAndRestartNeeded = _aeService.ProtectionStatus is _AeStatus.AE_FINISHED_ENABLED_PRODUCT_FAILURE;

            if (!rtpRemediationFailedAndRestartNeeded && _arwService.ProtectionState is _ArwState.ARW_ENABLED
                                                                                      or _ArwState.ARW_ENABLED_RESTART_NEEDED)
                rtpRemediationFailedAndRestartNeeded = _arwService.ProtectionStatus is _ArwStatus.ARW_FINISHED_ENABLED_PRODUCT_FAILURE;

            if (!rtpRemediationFailedAndRestartNeeded && _mwacService.ProtectionState is _MwacState.MWAC_ENABLED
                                                                                      or _MwacState.MWAC_ENABLED_RESTART_NEEDED)
                rtpRemediationFailedAndRestartNeeded = _mwacService.ProtectionStatus is _MwacStatus.MWAC_FINISHED_ENABLED_PRODUCT_FAILURE;

            if (rtpRemediationFailedAndRestartNeeded)
            {
                // Unlike the status handlers, this startup path passes true for
                // displayWhenUiVisible.
                DisplayMBSTNotificationForRTPFailures(true);
            }
        }

        private void DisplayProtectionDisabledNotification()
        {
            lock (_protectionDisabledNotificationLock)
            {
                // Throttles to one notification per minute across all callers. Example: shown at
                // t=0s, a call at t=45s returns because 45s is within 60s, and a call at t=65s
                // shows again.
                if (DateTime.UtcNow - _protectionDisabledNotificationLastShown <= TimeSpan.FromMinutes(1))
                {
                    return;
                }
                // The policy check comes after the throttle. The timestamp updates only when a
                // notification is shown, so a blocked call does not start a new window.
                if (!_policiesService.ShowRealTimeNotification) return;

                string rootTelemetryName = "ProtectionDisabledNotification";
                _notificationsManager.Add(new ProtectionDisabledNotification(rootTelemetryName));
                _protectionDisabledNotificationLastShown = DateTime.UtcNow;
            }
        }

        private void DisplayMBSTNotificationForRTPFailures(bool displayWhenUiVisible)
        {
            string rootTelemetryName = "RTPFailureNotification";
            _notificationsManager.Add(new SupportToolNotification(rootTelemetryName, displayWhenUiVisible));
        }

        private void OnCleanStateChanged(CleanStateChangeDetails details)
        {
            // Any other clean state clears the flag.
            _isCleaning = details.CleanState == _CleanState.PRODUCT_CLEANING_IN_PROGRESS;
        }

        private void OnMassUnquarantineCompleted()
        {
            _notificationsManager.Add(
                new MassUnquarantineCompletedNotification("MassUnquarantineCompletedNotification"));
        }

        /// <summary>
        /// The fields are mutable so OnQuarantineItemAdded can bump the count in place. As a
        /// record, its equality compares all three fields.
        /// </summary>
        public record Detection
        {
            public string AppName;
            public string FilePath;
            public int TimesTriedToShow;
        }
    }
}
