/*
 * Reports the user's settings as analytics events, grouped into four pages: general, protection,
 * scan and detections, and notifications. Configure caches the premium-license flag and hooks the
 * change events of the settings services. On a first launch it also queues all four pages with the
 * reason "initial". Each change event goes to its page's Handle...PropertyChanged method, which
 * opens a five-second window: the first change starts a timer, and later changes in that window
 * are dropped. When the timer fires, the page's current values are read and sent as "Update
 * Settings" with the first change's reason. Premium-only values read false when the cached license
 * flag is false.
 */
using Draberia.Interop.Activation;
using PelvaZo.Core.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ServiceProcess;

namespace PelvaZo.Service
{
    /// <summary>
    /// Each settings page has its own waiting flag and timer, so the four pages are batched and
    /// sent independently of each other.
    /// </summary>
    public class SettingsTelemetryService : ISettingsTelemetryService
    {
        private readonly IAmplitudeService _amplitudeService;
        private readonly ICymeTro _cymeTro;
        private readonly ICloudService _cloudService;
        private readonly ITelemetryService _telemetryService;
        private readonly IPoliciesService _policiesService;
        private readonly IUpdateService _updateService;
        private readonly IValreTec _valreTec;
        private readonly IThemeService _themeService;
        private readonly IRTPService _rtpService;
        private readonly ILicenseService _licenseService;
        private readonly ISPService _spService;
        private readonly IScannerController _scanController;
        private readonly ICleanService _cleanService;
        private readonly IMWACService _mwacService;
        private readonly IARWService _arwService;
        private readonly IAEService _aeService;
        private readonly INotificationsSettingsService _notificationsSettingsService;
        private readonly ITimerService _timerService;
        private readonly IVPNService _vpnService;
        private readonly ILogger<SettingsTelemetryService> _logger;
        /// <summary>
        /// Premium flag cached from the license service, set in Configure and refreshed by
        /// OnLicenseStateChanged. The Generate methods AND it into premium-only properties. A
        /// license change sends nothing by itself, so the new value first appears in the next event
        /// for each page.
        /// </summary>
        private bool _isUserLicensed;
        /// <summary>
        /// Length of each page's collection window. A burst of changes within five seconds of the
        /// first one produces a single event.
        /// </summary>
        private const int DEBOUNCE_TIME_SECONDS = 5;

        /// <summary>
        /// True from a page's first change until its event has been sent. While true, further
        /// changes to that page are ignored by its Handle method. Set in Handle...PropertyChanged
        /// and cleared at the end of the matching Send...ChangedEvent.
        /// </summary>
        private bool _waitingOnProtectionSettings;
        private bool _waitingOnGeneralSettings;
        private bool _waitingOnScanSettings;
        private bool _waitingOnNotificationsSettings;

        /// <summary>
        /// The pending timer for each page. It is kept so the previous one can be disposed before a
        /// new timer replaces it.
        /// </summary>
        private IDisposable _protectionSettingsTimer;
        private IDisposable _generalSettingsTimer;
        private IDisposable _scanAndDetectionsSettingsTimer;
        private IDisposable _notificationsSettingsTimer;

        private readonly Dictionary<TimeSpan, string> _scanDownloadsIntervals = new()
        {
            { TimeSpan.FromHours(1), "Hourly" },
            { TimeSpan.FromDays(1),  "Daily" },
            { TimeSpan.FromDays(7),  "Weekly" },
            { TimeSpan.FromDays(14), "Every 2 weeks" }
        };

        /// <summary>
        /// Only stores the dependencies and creates the typed logger. No handlers are attached
        /// until Configure runs, so setting changes made before then are not reported.
        /// </summary>
        public SettingsTelemetryService(IAmplitudeService amplitudeService,
                                         ICymeTro cymeTro,
                                         ITelemetryService telemetryService,
                                         ICloudService cloudService,
                                         IPoliciesService policiesService,
                                         IUpdateService updateService,
                                         IValreTec valreTec,
                                         IThemeService themeService,
                                         IRTPService rtpService,
                                         ILicenseService licenseService,
                                         ISPService spService,
                                         IScannerController scanController,
                                         ICleanService cleanService,
                                         IMWACService mwacService,
                                         IARWService arwService,
                                         IAEService aeService,
                                         INotificationsSettingsService notificationsSettingsService,
                                         ILoggerFactory loggerFactory,
                                         ITimerService timerService,
                                         IVPNService vpnService)
        {
            _amplitudeService = amplitudeService;
            _cymeTro = cymeTro;
            _telemetryService = telemetryService;
            _cloudService = cloudService;
            _policiesService = policiesService;
            _updateService = updateService;
            _valreTec = valreTec;
            _themeService = themeService;
            _rtpService = rtpService;
            _licenseService = licenseService;
            _spService = spService;
            _scanController = scanController;
            _cleanService = cleanService;
            _mwacService = mwacService;
            _arwService = arwService;
            _aeService = aeService;
            _notificationsSettingsService = notificationsSettingsService;
            _timerService = timerService;
            _vpnService = vpnService;
            _logger = loggerFactory.CreateLogger<SettingsTelemetryService>();
        }

        public void Configure()
        {
            // Read before anything can be sent, so the first events already gate premium-only
            // values correctly.
            _isUserLicensed = _licenseService.HasPremiumFeatures;

            // Each call attaches a new set of anonymous handlers that cannot be removed later, so
            // Configure is expected to run once.
            Subscribe();

            // If this is the first time the app has been launched, send all settings update telemetry events
            if (!_cymeTro.GetModel<ApplicationSettings>().FirstStartupCompleted)
            {
                // Each of the four pages starts its own timer, so four separate events follow
                // about five seconds later, all with reason "initial". Their values are read when
                // each timer fires, not at this point.
                SendAllSettingsUpdatedEvents("initial");
            }

            _logger.Info("SettingsTelemetryService configured.");
        }

        /// <summary>
        /// Fixed-window batching for the scan page; the window is not extended by later changes.
        /// Example: "ScanArchives" changes at t=0 and "ScanForRootkits" at t=2. One event goes out
        /// at about t=5 with reason "Settings: ScanArchives", and it carries both new values
        /// because they are reread at send time. A change at t=6 opens a new window.
        /// </summary>
        public void HandleScanSettingsPropertyChanged(string reason)
        {
            if (_waitingOnScanSettings) return;
            _waitingOnScanSettings = true;
            // Reached only when the flag is false, which means any earlier timer has already
            // fired. Disposing it releases that timer before the field is overwritten.
            _scanAndDetectionsSettingsTimer?.Dispose();
            // The callback sends the event, and the send method clears the waiting flag so the
            // next change can open a new window.
            _scanAndDetectionsSettingsTimer = _timerService.CreateTimer(TimeSpan.FromSeconds(DEBOUNCE_TIME_SECONDS), () =>
            {
                SendScanSettingsChangedEvent(reason);
            });
        }

        /// <summary>
        /// Same fixed five-second window as the scan page, applied to the general page, with its
        /// own flag and timer.
        /// </summary>
        public void HandleGeneralSettingsPropertyChanged(string reason)
        {
            if (_waitingOnGeneralSettings) return;
            _waitingOnGeneralSettings = true;
            _generalSettingsTimer?.Dispose();
            _generalSettingsTimer = _timerService.CreateTimer(TimeSpan.FromSeconds(DEBOUNCE_TIME_SECONDS), () =>
            {
                SendGeneralSettingsChangedEvent(reason);
            });
        }

        /// <summary>
        /// Same fixed five-second window, applied to the protection page. Several state and option
        /// handlers below also route here.
        /// </summary>
        public void HandleProtectionSettingsPropertyChanged(string reason)
        {
            if (_waitingOnProtectionSettings) return;

            _waitingOnProtectionSettings = true;
            _protectionSettingsTimer?.Dispose();
            _protectionSettingsTimer = _timerService.CreateTimer(TimeSpan.FromSeconds(DEBOUNCE_TIME_SECONDS), () =>
            {
                SendProtectionSettingsChangedEvent(reason);
            });
        }

        /// <summary>
        /// Same fixed five-second window, applied to the notifications page.
        /// </summary>
        public void HandleNotificationsSettingsPropertyChanged(string reason)
        {
            if (_waitingOnNotificationsSettings) return;

            _waitingOnNotificationsSettings = true;
            _notificationsSettingsTimer?.Dispose();
            _notificationsSettingsTimer = _timerService.CreateTimer(TimeSpan.FromSeconds(DEBOUNCE_TIME_SECONDS), () =>
            {
                SendNotificationsSettingsChangedEvent(reason);
            });
        }

        /// <summary>
        /// Reads every general value live from its owning service. If any getter throws, the whole
        /// set is discarded: the exception is logged as a warning and an empty properties object is
        /// sent instead.
        /// </summary>
        private AmplitudeUserProperties GenerateGeneralSettingsPageUserProperties()
        {
            try
            {
                // Premium-only entries start with the license flag, so without a license they read
                // false and the service getter is skipped. The early-start entry checks the
                // service first and the flag second. Enhanced logging is true for any log level
                // ordered above INFO. Language falls back to "en-US" when null. The threat
                // intelligence period is the interval cast to int and written as text.
                return new AmplitudeUserProperties
                {
                    SettingsThreatIntelligenceEnabled = _isUserLicensed && _updateService.AutoUpdateDbCls,
                    SettingsThreatIntelligencePeriod = ((int)_updateService.UpdateCheckInterval).ToString(),
                    SettingsAutoUpdateEnabled = _updateService.AutoUpdateSdkCtlr,
                    SettingsWindowsStartupLaunchBackgroundEnabled = _policiesService.AutoStartService,
                    SettingsStartupRtpDelayEnabled = _isUserLicensed && _valreTec.DelayedStart,
                    SettingsSelfProtectionModuleEnabled = _isUserLicensed && _spService.ProtectionState is Draberia.Protection.Interop._SProtState._SProtStateEnabled,
                    SettingsSelfProtectionModuleEarlyStartEnabled = _spService.StartMode is Draberia.Protection.Interop._SpStartMode._SpStartEarly && _isUserLicensed,
                    SettingsRegisterWindowsSecurityCenterEnabled = _isUserLicensed && _rtpService.WacIntegration is Draberia.Protection.Interop._WACIntegrationSetting._WACIntegrationSettingEnabled,
                    SettingsDisplayTheme = _themeService.SettingsDisplayTheme.ToString(),
                    SettingsEnhancedLoggingEnabled = _valreTec.LogLevel > Draberia.Protection.Interop._SCLogLevel.SC_LOG_LEVEL_INFO,
                    SettingsBetaUpdatesEnabled = _updateService.BetaChannelUpdates,
                    SettingsThreatStatisticsTelemetryUsageEnabled = _telemetryService.AllowDataCollection && _cloudService.AllowDataCollection,
                    SettingsProxyServerEnabled = _policiesService.UseProxyServer,
                    SettingsLanguage = _policiesService.DisplayLanguage ?? "en-US"
                };
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Exception thrown while retrieving values for General Settings user properties");
                return new AmplitudeUserProperties();
            }
        }

        /// <summary>
        /// Builds the scan page values. Any exception yields an empty properties object after a
        /// logged warning.
        /// </summary>
        private AmplitudeUserProperties GenerateScanSettingsPageUserProperties()
        {
            try
            {
                // AI detections is true only when both the scan controller and the RTP service
                // have the option on, which is why both change events are subscribed. Any scan
                // priority other than PrioritizeScans is reported as "prioritizeSystem".
                return new AmplitudeUserProperties
                {
                    SettingsScanForRootkitsEnabled = _scanController.ScanRootkit,
                    SettingsScanArchivesEnabled = _scanController.ScanArchives,
                    SettingsScanAiDetectionsEnabled = _scanController.EnableShuriken && _rtpService.EnableShuriken,
                    SettingsManualScanPerformance = _scanController.ScanPriority == Draberia.Protection.Interop._ScanPriority._ScanPriorityPrioritizeScans ? "prioritizeScans" : "prioritizeSystem",
                    SettingsScanDetectionsPups = ConvertPupPumHandlingToString(_scanController.PupHandling),
                    SettingsScanDetectionsPums = ConvertPupPumHandlingToString(_scanController.PumHandling),
                    SettingsScanFromContextMenuEnabled = _policiesService.EnableContextMenu,
                };
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Exception thrown while retrieving values for Scan and Detections Settings user properties");
                return new AmplitudeUserProperties();
            }
        }

        /// <summary>
        /// Builds the protection page values, falling back to empty properties on any exception.
        /// </summary>
        private AmplitudeUserProperties GenerateProtectionSettingsPageProperties()
        {
            try
            {
                // Block malicious attachments is true when the exploit option's integer value is
                // nonzero. Auto-unquarantine of false positives is the only entry here that is not
                // gated by the license flag.
                return new AmplitudeUserProperties
                {
                    SettingsRtpWebProtectionEnabled = _isUserLicensed && _mwacService.IsProtectionEnabled,
                    SettingsRtpMalwareAndPupProtectionEnabled = _isUserLicensed && _rtpService.IsProtectionEnabled,
                    SettingsRtpAdvancedProtectionEnabled = _isUserLicensed && _rtpService.AMSIProtection,
                    SettingsRtpRansomwareProtectionEnabled = _isUserLicensed && _arwService.IsProtectionEnabled,
                    SettingsRtpExploitProtectionEnabled = _isUserLicensed && _aeService.IsProtectionEnabled,
                    SettingsRtpBlockMaliciousAttachmentsEnabled = _isUserLicensed && _aeService.GetOption(Draberia.Protection.Interop._AeOptionName._AeOptionBlockMacOfficeThreats) != 0,
                    SettingsRtpBruteForceProtectionEnabled = _isUserLicensed && _mwacService.BFPSettings.IsBFPEnabled,
                    SettingsRtpAutoQuarantineEnabled = _isUserLicensed && _rtpService.AutoClean,
                    SettingsRtpAutoUnquarantineFalsePositiveEnabled = _cleanService.EnableMassUnquarantine,
                    SettingsRtpTamperProtectionEnabled = _isUserLicensed && _policiesService.RestrictAccess,
                };
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Exception thrown while retrieving values for Protection Settings user properties");
                return new AmplitudeUserProperties();
            }
        }

        /// <summary>
        /// Builds the notifications page from three settings models plus the policy, RTP and
        /// license services. Any exception yields empty properties after a logged warning.
        /// </summary>
        private AmplitudeUserProperties GenerateNotificationsSettingsPageUserProperties()
        {
            try
            {
                // The models are fetched on each send, so the event reflects values at send time
                // rather than at the first change.
                var scanSettings = _cymeTro.GetModel<ScanSettings>();
                var securityAdvisorSettings = _cymeTro.GetModel<SecurityAdvisorSettings>();
                var notificationsSettings = _cymeTro.GetModel<NotificationsSettings>();

                // Reminder days is written as, for example, "7 days" when the reminder interval is
                // 7. When the reminder is off it is "N/A". The VPN entry is gated by the
                // VPN-features flag instead of the premium flag. The close-after value goes
                // through the millisecond converter.
                return new AmplitudeUserProperties
                {
                    SettingsNotificationMonthlySecuritySummaryEnabled = _isUserLicensed && scanSettings.SecuritySummary,
                    SettingsNotificationRTPOffEnabled = _isUserLicensed && _policiesService.ShowRealTimeNotification,
                    SettingsNotificationCloseAfterInterval = ConvertCloseNotificationAfterInterval((int)_policiesService.CloseNotifyTimeout),
                    SettingsNotificationScanHasNotRunEnabled = scanSettings.ScanReminder,
                    SettingsNotificationScanReminderDays = scanSettings.ScanReminder ? $"{scanSettings.ScanReminderInterval} days" : "N/A",
                    SettingsNotificationPromotionalMessagesEnabled = notificationsSettings.MarketingNotifications,
                    SettingsNotificationAdvisorEnabled = securityAdvisorSettings.SecurityAdvisorNotification,
                    SettingsNotificationWhatsNewEnabled = notificationsSettings.ShowWhatsNewNotifications,
                    SettingsNotificationScanCompleteNoThreats = scanSettings.ScansCompleteWithoutThreats,
                    SettingsNotificationPlayModeEnabled = _isUserLicensed && _rtpService.AutoGameModeSwitching,
                    SettingsNotificationNotificationMWACThreatBlocked = _isUserLicensed && notificationsSettings.ShowMaliciousWebsiteNotification,
                    SettingsNotificationMWACSuppressApp = _isUserLicensed && notificationsSettings.SuppressMwacNotificationsForSelectedApps,
                    SettingsNotificationRTPAutoQuarantined = _isUserLicensed && notificationsSettings.ShowMalwareBlockedNotification,
                    SettingsNotificationARWAutoQuarantined = _isUserLicensed && notificationsSettings.ShowRansomwareBlockedNotification,
                    SettingsNotificationAEThreatBlocked = _isUserLicensed && notificationsSettings.ShowExploitBlockedNotification,
                    SettingsNotificationVPN = _licenseService.HasVPNFeatures && notificationsSettings.ShowVpnConnectedAndDisconnectedNotification,
                    SettingsNotificationWFCBlocked = notificationsSettings.ShowOutgoingConnectionBlockedNotification,
                    SettingsNotificationWebcamAccess = notificationsSettings.ShowWebcamAccessDetectedNotification,
                };
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Exception thrown while retrieving values for Notifications Settings user properties");
                return new AmplitudeUserProperties();
            }
        }

        /// <summary>
        /// Only the attachment-blocking option triggers a send. The new value is ignored because
        /// the option is reread through GetOption when the event is built.
        /// </summary>
        private void OnOptionChanged(Draberia.Protection.Interop._AeOptionName option, int value)
        {
            if (option == Draberia.Protection.Interop._AeOptionName._AeOptionBlockMacOfficeThreats)
            {
                HandleProtectionSettingsPropertyChanged("Settings: RtpBlockMaliciousAttachments");
            }
        }
        /// <summary>
        /// Only the enabled state or the game-mode pause triggers a protection event. Other states
        /// send nothing from this handler.
        /// </summary>
        private void OnRtpStateChanged(Draberia.Protection.Interop._RTPState state)
        {
            if (state is Draberia.Protection.Interop._RTPState.RTPStateEnabled or Draberia.Protection.Interop._RTPState.RTPStatePausedDueToGameMode)
            {
                HandleProtectionSettingsPropertyChanged("Settings: RtpMalwareAndPupProtection");
            }
        }
        /// <summary>
        /// Enabled or paused-until-reboot trigger a protection event for exploit protection. Other
        /// states are ignored.
        /// </summary>
        private void OnAeStateChanged(Draberia.Protection.Interop._AeState state)
        {
            if (state is Draberia.Protection.Interop._AeState.AeStateEnabled or Draberia.Protection.Interop._AeState.AeStatePausedUntilReboot)
            {
                HandleProtectionSettingsPropertyChanged("Settings: RtpExploitProtection");
            }
        }
        /// <summary>
        /// Enabled or paused-for-game-mode trigger a protection event for web protection. Other
        /// states are ignored.
        /// </summary>
        private void OnMwacStateChanged(Draberia.Protection.Interop._MwacState state)
        {
            if (state is Draberia.Protection.Interop._MwacState.MwacStateEnabled or Draberia.Protection.Interop._MwacState.MwacStatePausedDueToGameMode)
            {
                HandleProtectionSettingsPropertyChanged("Settings: RtpWebProtection");
            }
        }
        /// <summary>
        /// Enabled or paused-until-reboot trigger a protection event for ransomware protection.
        /// Other states are ignored.
        /// </summary>
        private void OnArwStateChanged(Draberia.Protection.Interop._ArwState state)
        {
            if (state is Draberia.Protection.Interop._ArwState.ArwStateEnabled or Draberia.Protection.Interop._ArwState.ArwStatePausedUntilReboot)
            {
                HandleProtectionSettingsPropertyChanged("Settings: RtpRansomwareProtection");
            }
        }

        /// <summary>
        /// Maps the handling mode to its analytics label. Quarantine is reported as "Always", and
        /// any value not listed becomes "N/A".
        /// </summary>
        private string ConvertPupPumHandlingToString(Draberia.Protection.Interop._PupPumHandling pupPumHandling)
        {
            return pupPumHandling switch
            {
                Draberia.Protection.Interop._PupPumHandling._PupPumHandlingWarn => "WarnUser",
                Draberia.Protection.Interop._PupPumHandling._PupPumHandlingIgnore => "IgnoreDetections",
                Draberia.Protection.Interop._PupPumHandling._PupPumHandlingQuarantine => "Always",
                _ => "N/A"
            };
        }

        /// <summary>
        /// The setting is a timeout in milliseconds. For example, 30000 maps to "30 seconds" and 0
        /// maps to "Do not close". Any other value, such as 5000, is reported as "N/A".
        /// </summary>
        private string ConvertCloseNotificationAfterInterval(int settingValue)
        {
            return settingValue switch
            {
                0 => "Do not close",
                3000 => "3 seconds",
                10000 => "10 seconds",
                30000 => "30 seconds",
                120000 => "2 minutes",
                180000 => "3 minutes",
                _ => "N/A"
            };
        }

        /// <summary>
        /// Pushes all four pages through their normal batching with one shared reason. A page that
        /// is already waiting keeps its original reason, and this call adds nothing for it.
        /// </summary>
        private void SendAllSettingsUpdatedEvents(string reason)
        {
            HandleGeneralSettingsPropertyChanged(reason);
            HandleProtectionSettingsPropertyChanged(reason);
            HandleScanSettingsPropertyChanged(reason);
            HandleNotificationsSettingsPropertyChanged(reason);
        }

        /// <summary>
        /// Sends one general-page event: the reason goes into the event properties and the live
        /// values into the user properties. The flag is cleared only after the event has been
        /// handed over.
        /// </summary>
        private void SendGeneralSettingsChangedEvent(string reason)
        {
            var eventProperties = new AmplitudeEventProperties
            {
                Reason = reason,
            };
            var userProperties = GenerateGeneralSettingsPageUserProperties();

            _amplitudeService.AddEventWithCustomUserProperties("Update Settings", userProperties, eventProperties);

            _waitingOnGeneralSettings = false;
        }

        /// <summary>
        /// Same send sequence as the general page, using notifications values. Clearing the flag at
        /// the end reopens the notifications window.
        /// </summary>
        private void SendNotificationsSettingsChangedEvent(string reason)
        {
            var eventProperties = new AmplitudeEventProperties
            {
                Reason = reason,
            };
            var userProperties = GenerateNotificationsSettingsPageUserProperties();

            _amplitudeService.AddEventWithCustomUserProperties("Update Settings", userProperties, eventProperties);

            _waitingOnNotificationsSettings = false;
        }

        /// <summary>
        /// Same send sequence, using protection values. Clearing the flag at the end reopens the
        /// protection window.
        /// </summary>
        private void SendProtectionSettingsChangedEvent(string reason)
        {
            var eventProperties = new AmplitudeEventProperties
            {
                Reason = reason,
            };
            var userProperties = GenerateProtectionSettingsPageProperties();

            _amplitudeService.AddEventWithCustomUserProperties("Update Settings", userProperties, eventProperties);

            _waitingOnProtectionSettings = false;
        }

        /// <summary>
        /// Same send sequence, using scan values. Clearing the flag at the end reopens the scan
        /// window.
        /// </summary>
        private void SendScanSettingsChangedEvent(string reason)
        {
            var eventProperties = new AmplitudeEventProperties
            {
                Reason = reason,
            };
            var userProperties = GenerateScanSettingsPageUserProperties();

            _amplitudeService.AddEventWithCustomUserProperties("Update Settings", userProperties, eventProperties);

            _waitingOnScanSettings = false;
        }

        /// <summary>
        /// A toggle of either the advanced or the basic RTP feature is reported as advanced
        /// protection. The bool argument is ignored because values are reread at send time, and
        /// other features are ignored.
        /// </summary>
        private void OnRtpFeatureEnabledChanged(Draberia.Protection.Interop._RTPFeature feature, bool arg2)
        {
            if (feature is Draberia.Protection.Interop._RTPFeature._RTPFeatureAdvanced or Draberia.Protection.Interop._RTPFeature._RTPFeatureBasic)
            {
                HandleProtectionSettingsPropertyChanged("Settings: RtpAdvancedProtection");
            }
        }

        /// <summary>
        /// Only refreshes the cached license flag. The state argument is ignored in favour of
        /// rereading HasPremiumFeatures, and no event is queued.
        /// </summary>
        private void OnLicenseStateChanged(Draberia.Protection.Interop._LicenseStateEnum licenseState)
        {
            _isUserLicensed = _licenseService.HasPremiumFeatures;
        }

        /// <summary>
        /// Maps each service's change event to a settings page and a reason string. Event arguments
        /// are discarded, because the values are read again when the page's event is built.
        /// </summary>
        private void Subscribe()
        {
            // Scan controller changes all go to the scan page, each with its own reason.
            _scanController.ScanRootkitChanged += _ => HandleScanSettingsPropertyChanged("Settings: ScanForRootkits");
            _scanController.ScanArchivesChanged += _ => HandleScanSettingsPropertyChanged("Settings: ScanArchives");
            _scanController.EnableShurikenOptionChanged += _ => HandleScanSettingsPropertyChanged("Settings: ScanAIDetections");
            _scanController.ScanPriorityChanged += _ => HandleScanSettingsPropertyChanged("Settings: ScanManualPerformance");
            _scanController.PUPHandlingChanged += _ => HandleScanSettingsPropertyChanged("Settings: ScanDetectionsPups");
            _scanController.PUMHandlingChanged += _ => HandleScanSettingsPropertyChanged("Settings: ScanDetectionsPums");

            // Shares its reason with the scan controller's AI option, matching the AND of both
            // values in the scan properties.
            _rtpService.EnableShurikenChanged += _ => HandleScanSettingsPropertyChanged("Settings: ScanAIDetections");
            // RTP-service events fan out to several pages, matching where each value appears in
            // the Generate methods.
            _rtpService.WACIntegrationChanged += _ => HandleGeneralSettingsPropertyChanged("Settings: RegisterWindowsSecurityCenter");
            _rtpService.AutoGameModeSwitchingChanged += _ => HandleNotificationsSettingsPropertyChanged("Settings: NotificationPlayMode");
            _rtpService.AutoCleanChanged += _ => HandleProtectionSettingsPropertyChanged("Settings: RtpAutoQuarantine");
            _rtpService.RtpFeatureEnabledChanged += OnRtpFeatureEnabledChanged;
            _rtpService.ProtectionStateChanged += OnRtpStateChanged;

            // Policy events also span several pages: context menu goes to scan, tamper protection
            // goes to protection, and the notification policies go to notifications.
            _policiesService.EnableContextMenuChanged += _ => HandleScanSettingsPropertyChanged("Settings: ScanFromContextMenu");
            _policiesService.DisplayLanguageChanged += _ => HandleGeneralSettingsPropertyChanged("Settings: Language");
            _policiesService.AutoStartServiceChanged += _ => HandleGeneralSettingsPropertyChanged("Settings: WindowsStartupLaunchBackground");
            _policiesService.UseProxyServerChanged += _ => HandleGeneralSettingsPropertyChanged("Settings: ProxyServer");
            _policiesService.ShowSystemTrayNotificationChanged += _ => HandleNotificationsSettingsPropertyChanged("Settings: NotificationPopUps");
            _policiesService.ShowRealTimeNotificationChanged += _ => HandleNotificationsSettingsPropertyChanged("Settings: NotificationRTPOff");
            _policiesService.CloseNotifyChanged += _ => HandleNotificationsSettingsPropertyChanged("Settings: NotificationCloseAfter");
            _policiesService.RestrictAccessChanged += _ => HandleProtectionSettingsPropertyChanged("Settings: RtpTamperProtection");

            _updateService.AutoUpdateDbClsChanged += _ => HandleGeneralSettingsPropertyChanged("Settings: ThreatIntelligence");
            _updateService.UpdateCheckIntervalChanged += _ => HandleGeneralSettingsPropertyChanged("Settings: ThreatIntelligencePeriod");
            _updateService.AutoUpdateSdkCtlrChanged += _ => HandleGeneralSettingsPropertyChanged("Settings: AutoUpdate");
            _updateService.BetaChannelUpdatesChanged += _ => HandleGeneralSettingsPropertyChanged("Settings: BetaUpdates");

            _valreTec.DelayedStartChanged += _ => HandleGeneralSettingsPropertyChanged("Settings: StartupRtpDelay");
            _valreTec.LogLevelChanged += _ => HandleGeneralSettingsPropertyChanged("Settings: EnhancedLogging");

            // The self-protection events take no arguments, hence the parameterless lambdas.
            _spService.SPProtectionStateChanged += () => HandleGeneralSettingsPropertyChanged("Settings: SelfProtectionModule");
            _spService.SPStartModeChanged += () => HandleGeneralSettingsPropertyChanged("Settings: SelfProtectionModuleEarlyStart");

            // Both data-collection switches share one reason because the reported value is the AND
            // of the two.
            _telemetryService.AllowDataCollectionChanged += _ => HandleGeneralSettingsPropertyChanged("Settings: ThreatStatisticsAndUsageTelemetry");
            _cloudService.AllowDataCollectionChanged += _ => HandleGeneralSettingsPropertyChanged("Settings: ThreatStatisticsAndUsageTelemetry");

            // Web, ransomware and exploit state changes go through the filtering handlers above,
            // not straight to the protection page.
            _mwacService.BFPStateChanged += _ => HandleProtectionSettingsPropertyChanged("Settings: RtpBruteForceProtection");
            _mwacService.ProtectionStateChanged += OnMwacStateChanged;
            _arwService.ProtectionStateChanged += OnArwStateChanged;
            _aeService.ProtectionStateChanged += OnAeStateChanged;
            _aeService.OptionChanged += OnOptionChanged;
            _cleanService.EnableMassUnquaratineChanged += _ => HandleProtectionSettingsPropertyChanged("Settings: RtpAutoUnquarantineFalsePositive");
            _themeService.SettingsDisplayThemeChanged += _ => HandleGeneralSettingsPropertyChanged("Settings: DisplayTheme");

            _vpnService.FirewallNotificationsChanged += _ => HandleNotificationsSettingsPropertyChanged("Settings: NotificationWFCBlocked");

            // License changes only refresh the gate used by the premium-only properties.
            _licenseService.LicenseStatePremiumChanged += OnLicenseStateChanged;
        }
    }
}
