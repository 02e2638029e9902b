/*
 * Backs the general settings page by binding its controls to settings held in the update, policy,
 * license, self-protection, real-time protection, telemetry, cloud, theme and VPN services, along
 * with the `_valreTec` dependency. Most getters read straight from a service and most setters
 * write straight back, so the service stays the single store of each value. When a service reports
 * a change through one of the events hooked in the constructor, the matching handler raises
 * PropertyChanged so the page re-reads that getter. `Destroy` removes those same handlers. Several
 * toggles read false unless the license has premium features. The update check interval is held in
 * minutes by the service but shown as a number plus a minutes, hours or days period. Restoring
 * defaults asks for confirmation first, then resets a set of values chosen by license tier.
 */
namespace PelvaZo.ViewModels
{

    using Microsoft.Win32;
    using Draberia.Protection.Interop;

    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Security;

    using Prism.Commands;
    using Prism.Events;
    using Prism.Mvvm;
    using Prism.Navigation;
    using Prism.Regions;
    using Prism.Services.Dialogs;

    using PelvaZo.Core.Extensions;
    using PelvaZo.Core.Enums;
    using PelvaZo.Events;
    using PelvaZo.Extensions;
    using PelvaZo.Interfaces;
    using PelvaZo.Services;
    using PelvaZo.Core.Interfaces;
    using PelvaZo.Services.Interfaces;
    using PelvaZo.Services.Enums;
    using System;

    using static PelvaZo.Enums.SettingsEnums;
    using static PelvaZo.Enums.Enums;

    /// <summary>
    /// Prism calls `OnNavigatedTo` on each visit, which refreshes the proxy fields. `KeepAlive`
    /// lets the region drop the view when the user leaves, and `Destroy` then unhooks the service
    /// events. `IDataErrorInfo` validates the proxy server and port inputs.
    /// </summary>
    public class GeneralSettingsViewModel : BindableBase, INavigationAware, IDataErrorInfo, IRegionMemberLifetime, IDestructible
    {

        private readonly IEventAggregator _eventAggregator;
        private readonly ICymeTro _cymeTro;
        private readonly ILicenseService _licenseService;
        private readonly IPoliciesService _policiesService;
        private readonly IValreTec _valreTec;
        private readonly ISPService _spService;
        private readonly IRTPService _rtpService;
        private readonly ITelemetryService _telemetryService;
        private readonly ICloudService _cloudService;
        private readonly IUpdateService _updateService;
        private readonly IDialogService _dialogService;
        private readonly IOSFacilities _osFacilities;
        private readonly ICustomizationService _customizationService;
        private readonly IThemeService _themeService;
        private readonly ITamperProtectionService _tamperProtectionService;
        private readonly IVPNService _vpnService;
        private readonly ILaunchCartService _launchCartService;

        /// <summary>
        /// Prefix for the upsell telemetry tag, joined with the command's automation id, for
        /// example "Settings.pageGeneral.someId".
        /// </summary>
        private readonly string _rootTelemetry = "Settings.pageGeneral";
        /// <summary>
        /// The smallest update check value in minutes, so the minutes list runs from 15 to 59. It
        /// is also the fallback interval when `SetUpdateCheckInterval` gets an unknown period.
        /// </summary>
        private readonly int _minMinutes = 15;
        /// <summary>
        /// The hours list offers 1 to 23; 24 hours would be a whole day.
        /// </summary>
        private readonly int _maxHours = 23;
        /// <summary>
        /// The days list offers 1 to 14.
        /// </summary>
        private readonly int _maxDays = 14;
        private readonly int _minutesInHour = 60;
        /// <summary>
        /// 24 × 60 minutes; any interval at or above this value is shown in days.
        /// </summary>
        private readonly int _minutesInDay = 1440;
        /// <summary>
        /// The step, in seconds, between delayed-start choices. Twelve steps give 15 to 180
        /// seconds, while the `_valreTec` `DelayInterval` is kept in milliseconds.
        /// </summary>
        private readonly int _defaultDelayStartInterval = 15;
        private DelegateCommand<string> _checkForUpdatesCommand;
        private DelegateCommand<string> _viewPrivacyPolicyCommand;
        private DelegateCommand<string> _premiumUpsellCommand;
        private DelegateCommand<string> _restoreDefaultSettingsCommand;
        /// <summary>
        /// Display names of the available UI languages. They are built lazily by
        /// `GenerateLanguageList` on the first read of `Languages`.
        /// </summary>
        private List<string> _languages = null!;
        /// <summary>
        /// Maps a language display name to its culture code, for example "English" to "en-US". It
        /// is filled only by `GenerateLanguageList`.
        /// </summary>
        private Dictionary<string, string> _languagesDictionary = null!;
        private string _language = null!;
        /// <summary>
        /// The choices offered for the number part of the update interval. They are rebuilt
        /// whenever the period changes.
        /// </summary>
        private int[] _updateCheckIntervals = null!;
        /// <summary>
        /// The proxy fields cache what the user typed, so invalid or blank input can stay on screen
        /// while the policy service keeps its last valid value.
        /// </summary>
        private string _proxyServer = null!;
        private string _proxyPort = null!;
        private string _proxyUsername = null!;
        private SecureString _proxyPassword = null!;
        private string _bringIntoViewElementName = null!;

        public GeneralSettingsViewModel(IEventAggregator eventAggregator,
                                        ICymeTro cymeTro,
                                        ILicenseService licenseService,
                                        IUpdateService updateService,
                                        IPoliciesService policiesService,
                                        IValreTec valreTec,
                                        ISPService spService,
                                        IRTPService rtpService,
                                        ITelemetryService telemetryService,
                                        ICloudService cloudService,
                                        IDialogService dialogService,
                                        IOSFacilities osFacilities,
                                        ICustomizationService customizationService,
                                        IThemeService themeService,
                                        ITamperProtectionService tamperProtectionService,
                                        IVPNService vpnService,
                                        ILaunchCartService launchCartService)
        {
            _eventAggregator = eventAggregator;
            _cymeTro = cymeTro;
            _licenseService = licenseService;
            _updateService = updateService;
            _policiesService = policiesService;
            _valreTec = valreTec;
            _spService = spService;
            _rtpService = rtpService;
            _telemetryService = telemetryService;
            _cloudService = cloudService;
            _dialogService = dialogService;
            _osFacilities = osFacilities;
            _customizationService = customizationService;
            _themeService = themeService;
            _tamperProtectionService = tamperProtectionService;
            _vpnService = vpnService;
            _launchCartService = launchCartService;

            // These handlers are removed in Destroy, when the page leaves its region (KeepAlive is
            // false, so each visit makes a new view model).
            _licenseService.LicenseStatePremiumChanged += OnLicenseStatePremiumChanged;
            _updateService.AutoUpdateSdkCtlrChanged += OnAutoUpdateSdkCtlrChanged;
            _updateService.AutoUpdateDbClsChanged += OnAutoUpdateDbClsChanged;
            _updateService.UpdateCheckIntervalChanged += OnUpdateCheckIntervalChanged;
            _updateService.BetaChannelUpdatesChanged += OnBetaChannelUpdatesChanged;
            _policiesService.AutoStartServiceChanged += OnAutoStartServiceChanged;
            _policiesService.UseProxyServerChanged += OnUseProxyServerChanged;
            _policiesService.ProxyNeedAuthChanged += OnProxyNeedAuthChanged;
            _valreTec.DelayedStartChanged += OnDelayedStartChanged;
            _valreTec.DelayIntervalChanged += OnDelayIntervalChanged;
            _valreTec.LogLevelChanged += OnLogLevelChanged;
            _spService.SPProtectionStateChanged += OnSPProtectionStateChanged;
            _spService.SPStartModeChanged += OnSPStartModeChanged;
            _rtpService.WACIntegrationChanged += OnWACIntegrationChanged;
            _telemetryService.AllowDataCollectionChanged += OnAllowDataCollectionChanged;
            // Both services report into one handler because `AllowDataCollection` reads true only
            // when both allow it.
            _cloudService.AllowDataCollectionChanged += OnAllowDataCollectionChanged;

            // Picks the number list that matches the stored period before the page first binds.
            // For example, a stored 120 minutes gives the hours list 1 to 23.
            SetUpdateCheckIntervals(_updateService.UpdateCheckInterval);

            // Builds twelve labels: 15, 30 and so on up to 180, each followed by the translated
            // "Seconds" word. Label i−1 matches `DelayStartIndex` value i−1.
            DelayStartIntervals = Enumerable.Range(1, 12).Select(i => $"{i * _defaultDelayStartInterval} {TranslationService.GetValue("Seconds")}").ToArray();
        }

        /// <summary>
        /// Writes the backing fields directly rather than going through the setters. This means
        /// loading the page never writes the values back to the policy service.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // update UI onshow
            _proxyServer = _policiesService.ProxyServer;
            // The service keeps the port as a number. It is shown as text so the user can type
            // freely and `IsValidPort` can reject bad input.
            _proxyPort = _policiesService.ProxyPort.ToString();
            _proxyUsername = _policiesService.ProxyUserName;
            _proxyPassword = _policiesService.ProxyPassword.ToSecureString();

            string bringIntoViewElementName;
            // The null-conditional chain plus the `== true` check covers missing context or
            // parameters. The scroll target is set only when the caller passed one.
            if (navigationContext?.Parameters?.TryGetValue("bringIntoViewElementName", out bringIntoViewElementName) == true)
            {
                BringIntoViewElementName = bringIntoViewElementName;
            }
        }

        /// <summary>
        /// Returning true lets Prism reuse this instance when navigation targets this view while it
        /// is still in the region.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext) { }

        /// <summary>
        /// This must stay in step with the subscriptions in the constructor. A handler left
        /// attached would keep the service holding this instance and raising notifications for a
        /// page that is gone.
        /// </summary>
        public void Destroy()
        {
            _licenseService.LicenseStatePremiumChanged -= OnLicenseStatePremiumChanged;
            _updateService.AutoUpdateSdkCtlrChanged -= OnAutoUpdateSdkCtlrChanged;
            _updateService.AutoUpdateDbClsChanged -= OnAutoUpdateDbClsChanged;
            _updateService.UpdateCheckIntervalChanged -= OnUpdateCheckIntervalChanged;
            _updateService.BetaChannelUpdatesChanged -= OnBetaChannelUpdatesChanged;
            _policiesService.AutoStartServiceChanged -= OnAutoStartServiceChanged;
            _policiesService.UseProxyServerChanged -= OnUseProxyServerChanged;
            _policiesService.ProxyNeedAuthChanged -= OnProxyNeedAuthChanged;
            _valreTec.DelayedStartChanged -= OnDelayedStartChanged;
            _valreTec.DelayIntervalChanged -= OnDelayIntervalChanged;
            _valreTec.LogLevelChanged -= OnLogLevelChanged;
            _spService.SPProtectionStateChanged -= OnSPProtectionStateChanged;
            _spService.SPStartModeChanged -= OnSPStartModeChanged;
            _rtpService.WACIntegrationChanged -= OnWACIntegrationChanged;
            _telemetryService.AllowDataCollectionChanged -= OnAllowDataCollectionChanged;
            _cloudService.AllowDataCollectionChanged -= OnAllowDataCollectionChanged;
        }

        public bool KeepAlive => false;

        #region Command

        /// <summary>
        /// Each command is created on first read and then cached. The string parameter carries the
        /// control's automation id.
        /// </summary>
        public DelegateCommand<string> CheckForUpdatesCommand =>
            _checkForUpdatesCommand ?? (_checkForUpdatesCommand = new DelegateCommand<string>(ExecuteCheckForUpdatesCommand));

        public DelegateCommand<string> ViewPrivacyPolicyCommand =>
            _viewPrivacyPolicyCommand ?? (_viewPrivacyPolicyCommand = new DelegateCommand<string>(ExecuteViewPrivacyPolicyCommand));

        public DelegateCommand<string> PremiumUpsellCommand =>
            _premiumUpsellCommand ?? (_premiumUpsellCommand = new DelegateCommand<string>(ExecutePremiumUpsellCommand));

        /// <summary>
        /// Disabled whenever tamper protection reports the general settings as locked. WPF re-asks
        /// this on each CanExecute query.
        /// </summary>
        public DelegateCommand<string> RestoreDefaultSettingsCommand =>
            _restoreDefaultSettingsCommand ?? (_restoreDefaultSettingsCommand = new DelegateCommand<string>(ExecuteRestoreDefaultSettingsCommand, _ => !_tamperProtectionService.IsGeneralLocked(true)));

        #endregion // Command

        #region  Public Methods
        /// <summary>
        /// Unlicensed users get a "PremiumOnly" suffix on automation ids; licensed users get an
        /// empty one.
        /// </summary>
        public string AutomationIdAppendString => IsUserLicensed ? "" : "PremiumOnly";

        public bool IsUserLicensed => _licenseService.HasPremiumFeatures;
        /// <summary>
        /// True when the Windows customizations include the Teams type.
        /// </summary>
        public bool IsTeams => _customizationService.GetCustomizations(CustomizableModule.WindowsCustomizations).Contains(CustomizationType.Teams);

        public bool UpdateThreatIntelligence
        {
            // Reads false for an unlicensed user even if the service flag is on. The setter writes
            // regardless of license.
            get => _updateService.AutoUpdateDbCls && IsUserLicensed;
            set => _updateService.AutoUpdateDbCls = value;
        }

        public int[] UpdateCheckIntervals
        {
            get => _updateCheckIntervals;
            set => SetProperty(ref _updateCheckIntervals, value);
        }

        /// <summary>
        /// The getter turns stored minutes into the number shown beside the period, using integer
        /// division. For example, 30 gives 30 minutes, 90 gives 1 hour, and 2880 gives 2 days. The
        /// setter keeps the current period and multiplies through `SetUpdateCheckInterval`.
        /// </summary>
        public int UpdateCheckInterval
        {
            get
            {
                var minutes = (int)_updateService.UpdateCheckInterval;
                if (minutes >= _minutesInHour)
                {
                    return minutes >= _minutesInDay ? minutes / _minutesInDay : minutes / _minutesInHour;
                }
                else
                {
                    return minutes;
                }

            }
            set => SetUpdateCheckInterval(value, UpdateCheckPeriodIndex);
        }

        /// <summary>
        /// 0 means minutes, 1 hours and 2 days, the same thresholds `UpdateCheckInterval` uses.
        /// Choosing a period resets the value to 15 minutes, 1 hour or 1 day. Any other index
        /// writes nothing.
        /// </summary>
        public int UpdateCheckPeriodIndex
        {
            get
            {
                var minutes = (int)_updateService.UpdateCheckInterval;
                if (minutes >= _minutesInHour)
                {
                    return minutes >= _minutesInDay ? 2 : 1;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                switch (value)
                {
                    case 0:
                        SetUpdateCheckInterval(_minMinutes, value);
                        break;
                    case 1:
                        SetUpdateCheckInterval(1, value);
                        break;
                    case 2:
                        SetUpdateCheckInterval(1, value);
                        break;
                }
            }
        }

        public bool AutoApplyUpdates
        {
            get => _updateService.AutoUpdateSdkCtlr;
            set => _updateService.AutoUpdateSdkCtlr = value;
        }

        /// <summary>
        /// Turning auto start off while the VPN kill switch is on first asks the user to confirm.
        /// Every other case writes the value at once.
        /// </summary>
        public bool AutoStartService
        {
            get => _policiesService.AutoStartService;
            set
            {
                if (!value && _vpnService.KillSwitchEnabled)
                {
                    DialogParameters modalParameters = new DialogParameters
                    {
                        { "header", TranslationService.GetValue("SettingConflict") },
                        { "body", TranslationService.GetValue("SettingConfirmationMessage") },
                        { "buttonTextPrimary", TranslationService.GetValue("Ok") },
                        { "buttonTextSecondary", TranslationService.GetValue("Cancel") },
                        { "buttonResultPrimary", ButtonResult.OK },
                        { "buttonResultSecondary", ButtonResult.Cancel },
                        { "title", TranslationService.GetValue("SettingConflict") },
                        { "height", 280 },
                        { "width", 460 },
                        { "automationID", "dialogAutoLaunchConfirmation" },
                    };

                    // The value is written only if the user picks OK. On Cancel the service keeps
                    // its value and nothing is written.
                    _dialogService.ShowDialog("SimpleDialog", modalParameters, r =>
                    {
                        if (r.Result == ButtonResult.OK)
                        {
                            _policiesService.AutoStartService = value;
                        }
                    });
                }
                else
                {
                    _policiesService.AutoStartService = value;
                }
            }
        }

        public bool DelayedStart
        {
            // Premium gated like the other protection toggles: it reads false for unlicensed
            // users.
            get => _valreTec.DelayedStart && IsUserLicensed;
            set => _valreTec.DelayedStart = value;
        }

        public int DelayStartIndex
        {
            // Converts milliseconds back to a list index. For example, 45000 ms becomes 45 s, then
            // 45/15 = 3, then 3−1 = 2, which selects the "45 Seconds" label.
            get => (_valreTec.DelayInterval / 1000 / _defaultDelayStartInterval) - 1;
            set => SetDelayStartInterval(value);
        }

        public string[] DelayStartIntervals { get; set; }

        public bool SelfProtection
        {
            // On only when the self-protection service reports enabled and the user is licensed.
            get => _spService.ProtectionState == _SProtState.SProtStateEnabled && IsUserLicensed;
            set => SetSelfProtection(value);
        }

        public bool SelfProtectionEarlyStart
        {
            // The Model start mode counts as early start; `SetSelfProtectionEarlyStart` writes
            // Lazy for off.
            get => _spService.StartMode == _SpStartMode.SpStartModeModel && IsUserLicensed;
            set => SetSelfProtectionEarlyStart(value);
        }

        public bool WindowsSecurityCenterIntegration
        {
            get => _rtpService.WacIntegration == _WACIntegrationSetting.WacIntegrationEnabled && IsUserLicensed;
            set => SetWindowsSecurityCenterIntegration(value);
        }

        /// <summary>
        /// The option to follow the system theme is offered only on Windows 10 or later.
        /// </summary>
        public bool UseSystemThemeVisible => _osFacilities.IsWindows10OrHigher();

        public SettingsDisplayTheme DisplayTheme
        {
            get => _themeService.SettingsDisplayTheme;
            set => SetDisplayThemeSettings(value);
        }

        /// <summary>
        /// Reading this first builds both the list and `_languagesDictionary`. The `Language`
        /// getter relies on that dictionary already being filled.
        /// </summary>
        public List<string> Languages
        {
            get
            {
                if (_languages is null)
                    GenerateLanguageList();
                return _languages!;
            }
        }

        public string Language
        {
            get
            {
                if (_language is null)
                {
                    // Falls back to "en-US" when no language is stored. It then takes the first
                    // display name whose code contains the stored code, for example "en-US" gives
                    // "English". If none matches, it falls back to "English".
                    _language = _policiesService.DisplayLanguage ?? "en-US";
                    string languageName = _languagesDictionary.FirstOrDefault(x => x.Value.Contains(_language)).Key;
                    _language = languageName ?? "English";
                }
                return _language;
            }
            set
            {
                // The field holds a display name. `SetLanguageSettings` then looks that name up.
                // If the name is not in the dictionary, the translation code and stored policy are
                // left unchanged, and its false result is ignored here.
                SetProperty(ref _language, value);
                SetLanguageSettings(value);
            }
        }

        public bool EnhancedLogging
        {
            // Any level above Info reads as enhanced. The setter only ever writes Trace or Info.
            get => _valreTec.LogLevel > _SCLogLevel.SCLogLevelInfo;
            set => SetEnhancedLogging(value);
        }

        /// <summary>
        /// Turning beta updates on needs confirmation in a dialog; turning them off takes effect at
        /// once.
        /// </summary>
        public bool BetaUpdates
        {
            get => _updateService.BetaChannelUpdates;
            set
            {
                if (value)
                {
                    DialogParameters modalParameters = new DialogParameters
                    {
                        { "title", TranslationService.GetValue("EnableBetaUpdatesTitle") },
                        { "header", TranslationService.GetValue("EnableBetaUpdatesTitle") },
                        { "body", TranslationService.GetValue("EnableBetaUpdatesDescription") },
                        { "buttonTextPrimary", TranslationService.GetValue("EnableBetaUpdates") },
                        { "buttonTextSecondary", TranslationService.GetValue("Cancel") },
                        { "buttonResultPrimary", ButtonResult.OK },
                        { "buttonResultSecondary", ButtonResult.Cancel },
                        { "height", 380 },
                        { "width", 600 },
                        { "automationID", "dialogEnableBetaUpdates" },
                    };

                    _dialogService.ShowDialog("SimpleDialog", modalParameters, r =>
                    {
                        if (r.Result == ButtonResult.OK)
                        {
                            // Written only on OK. Cancel leaves the service value as it was.
                            _updateService.BetaChannelUpdates = true;
                        }
                    });
                }
                else
                {
                    _updateService.BetaChannelUpdates = false;
                }
            }
        }

        public bool AllowDataCollection
        {
            // Reads true only when both the telemetry and cloud services allow collection;
            // `SetAllowDataCollection` always writes both.
            get => _telemetryService.AllowDataCollection && _cloudService.AllowDataCollection;
            set => SetAllowDataCollection(value);
        }

        public bool UseProxyServer
        {
            get => _policiesService.UseProxyServer;
            set => _policiesService.UseProxyServer = value;
        }

        public string ProxyServer
        {
            get => _proxyServer;
            set
            {
                // The field and notification always update. The service gets the value only when
                // it is not blank, so clearing the box keeps the last saved server while the
                // indexer reports an error.
                SetProperty(ref _proxyServer, value);
                if (!string.IsNullOrWhiteSpace(ProxyServer))
                    _policiesService.ProxyServer = ProxyServer;
            }
        }

        public string ProxyPort
        {
            get => _proxyPort;
            set
            {
                SetProperty(ref _proxyPort, value);
                // Only text that passes `IsValidPort` and parses as an unsigned number reaches the
                // service; anything else stays only in the field.
                if (ProxyPort.IsValidPort())
                {
                    if (uint.TryParse(ProxyPort, out uint port))
                    {
                        _policiesService.ProxyPort = port;
                    }
                }
            }
        }

        public bool UseProxyAuthentication
        {
            get => _policiesService.ProxyNeedAuth;
            set => _policiesService.ProxyNeedAuth = value;
        }

        public string ProxyUsername
        {
            get => _proxyUsername;
            set
            {
                SetProperty(ref _proxyUsername, value);
                // Written on every change, including empty text.
                _policiesService.ProxyUserName = value;
            }
        }

        public SecureString ProxyPassword
        {
            get => _proxyPassword;
            set
            {
                SetProperty(ref _proxyPassword, value);
                // The policy service stores the password as plain text, so the secure string is
                // converted on each change.
                _policiesService.ProxyPassword = value.ToUnsecureString();
            }
        }

        public string BringIntoViewElementName
        {
            get => _bringIntoViewElementName;
            set => SetProperty(ref _bringIntoViewElementName, value);
        }
        #endregion // Public Methods

        #region Implments

        /// <summary>
        /// Null means the object has no error as a whole; only individual properties are checked.
        /// </summary>
        public string Error => null!;

        /// <summary>
        /// The binding engine calls this per property name. A translated message marks the field
        /// invalid, null marks it valid, and the checks match the rules the two proxy setters use
        /// before saving.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                if (propertyName == nameof(ProxyPort) && !ProxyPort.IsValidPort())
                {
                    return TranslationService.GetValue("InvalidPort");
                }

                if (propertyName == nameof(ProxyServer) && string.IsNullOrWhiteSpace(ProxyServer))
                {
                    return TranslationService.GetValue("InvalidProxyServer");
                }

                return null!;
            }
        }
        #endregion // Implments

        #region Private
        /// <summary>
        /// The license state argument is not read. The handler re-raises change notifications for
        /// the license flag and for the toggles listed here, so their getters re-check
        /// `IsUserLicensed`.
        /// </summary>
        private void OnLicenseStatePremiumChanged(Draberia.Protection.Interop._LicenseStateEnum licenseState)
        {
            RaisePropertyChanged("IsUserLicensed");
            RaisePropertyChanged("DelayedStart");
            RaisePropertyChanged("SelfProtection");
            RaisePropertyChanged("SelfProtectionEarlyStart");
            RaisePropertyChanged("WindowsSecurityCenterIntegration");
            RaisePropertyChanged("BetaUpdates");
        }

        /// <summary>
        /// The number list is rebuilt before the value and period are re-raised, so the list
        /// matches the new period when the page re-reads them.
        /// </summary>
        private void OnUpdateCheckIntervalChanged(uint minutes)
        {
            SetUpdateCheckIntervals(minutes);
            RaisePropertyChanged("UpdateCheckInterval");
            RaisePropertyChanged("UpdateCheckPeriodIndex");
        }

        /// <summary>
        /// Each handler below ignores its argument and only re-raises the matching property. The
        /// getter then reads the fresh value from the service.
        /// </summary>
        private void OnAutoUpdateSdkCtlrChanged(bool _) => RaisePropertyChanged("AutoApplyUpdates");

        private void OnAutoUpdateDbClsChanged(bool _) => RaisePropertyChanged("UpdateThreatIntelligence");

        private void OnBetaChannelUpdatesChanged(bool _) => RaisePropertyChanged("BetaUpdates");

        private void OnAutoStartServiceChanged(bool _) => RaisePropertyChanged("AutoStartService");

        private void OnUseProxyServerChanged(bool _) => RaisePropertyChanged("UseProxyServer");

        private void OnProxyNeedAuthChanged(bool _) => RaisePropertyChanged("UseProxyAuthentication");

        private void OnDelayedStartChanged(bool _) => RaisePropertyChanged("DelayedStart");

        private void OnDelayIntervalChanged(int _) => RaisePropertyChanged("DelayStartIndex");

        private void OnLogLevelChanged(_SCLogLevel _) => RaisePropertyChanged("EnhancedLogging");

        private void OnSPProtectionStateChanged() => RaisePropertyChanged("SelfProtection");

        private void OnSPStartModeChanged() => RaisePropertyChanged("SelfProtectionEarlyStart");

        private void OnWACIntegrationChanged(_WACIntegrationSetting _) => RaisePropertyChanged("WindowsSecurityCenterIntegration");

        private void OnAllowDataCollectionChanged(bool _) => RaisePropertyChanged("AllowDataCollection");

        /// <summary>
        /// Hours gives 1 to 23 and Days gives 1 to 14. Any other period gives minutes 15 to 59,
        /// from `Enumerable.Range(15, 60 − 15)`.
        /// </summary>
        private int[] GetUpdateCheckIntervals(UpdateCheckPeriod value)
        {
            int[] intervals = value switch
            {
                UpdateCheckPeriod.Hours => Enumerable.Range(1, _maxHours).ToArray(),
                UpdateCheckPeriod.Days => Enumerable.Range(1, _maxDays).ToArray(),
                _ => Enumerable.Range(_minMinutes, _minutesInHour - _minMinutes).ToArray(),
            };
            return intervals;
        }

        private void ExecuteCheckForUpdatesCommand(string automationID)
        {
            // Asks the shell, through the event aggregator, to show the check-for-updates modal.
            // The automation id is not used.
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.CheckForUpdates, null);
        }

        private void ExecuteViewPrivacyPolicyCommand(string automationID)
        {
            // The privacy policy page is opened through the OS facilities service.
            _osFacilities.OpenUrl(new Uri("https://links.example/support/privacy_policy"));
        }

        private void ExecutePremiumUpsellCommand(string automationId)
        {
            // The telemetry tag records which control on this page started the upgrade.
            _launchCartService.OpenUpgradeToPremium($"{_rootTelemetry}.{automationId}");
        }

        /// <summary>
        /// The primary button returns Yes rather than OK, so the callback below checks for Yes.
        /// </summary>
        private void ExecuteRestoreDefaultSettingsCommand(string automationId)
        {
            string modalAutomationId = "dialogRestoreDefaultSettingsConfirmation";
            DialogParameters modalParameters = new DialogParameters
            {
                { "header", TranslationService.GetValue("ResetSettingsConfirmationTitle") },
                { "body", TranslationService.GetValue("ResetGeneralSettingsConfirmationContent") },
                { "buttonTextPrimary", TranslationService.GetValue("Confirm") },
                { "buttonTextSecondary", TranslationService.GetValue("Cancel") },
                { "buttonResultPrimary", ButtonResult.Yes },
                { "buttonResultSecondary", ButtonResult.Cancel },
                { "title", TranslationService.GetValue("ResetSettingsConfirmationTitle") },
                { "height", 230 },
                { "width", 460 },
                { "automationID", modalAutomationId },
            };

            _dialogService.ShowDialog("SimpleDialog", modalParameters, r =>
            {
                if (r.Result == ButtonResult.Yes)
                {
                    // The license is checked when the dialog closes, so the defaults match the
                    // user's state at that moment.
                    if (_licenseService.HasPremiumFeatures)
                        RestoreDefaultsForLicensed();
                    else
                        RestoreDefaultsForFree();
                }
            });
        }

        /// <summary>
        /// Resets only the settings a free user can change. The premium-gated ones are left
        /// untouched: threat intelligence, interval, delayed start, self-protection and Security
        /// Center integration.
        /// </summary>
        private void RestoreDefaultsForFree()
        {
            _updateService.AutoUpdateSdkCtlr = true;
            _policiesService.AutoStartService = true;
            SetDisplayThemeSettings(SettingsDisplayTheme.Dark);
            // Raised by hand because no theme-change event is subscribed here. The other values
            // refresh through their service events.
            RaisePropertyChanged("DisplayTheme");
            SetEnhancedLogging(false);
            _policiesService.UseProxyServer = false;
            SetAllowDataCollection(true);
            _updateService.BetaChannelUpdates = false;
        }

        private void RestoreDefaultsForLicensed()
        {
            _updateService.AutoUpdateDbCls = true;
            // One hour: period 1 times 60 gives 60 minutes.
            SetUpdateCheckInterval(1, 1);
            _updateService.AutoUpdateSdkCtlr = true;
            _policiesService.AutoStartService = true;
            _valreTec.DelayedStart = false;
            // The default index 0 stores 15000 ms, which is the first "15 Seconds" choice.
            SetDelayStartInterval();
            SetSelfProtection(true);
            SetSelfProtectionEarlyStart(false);
            SetWindowsSecurityCenterIntegration(true);
            SetDisplayThemeSettings(SettingsDisplayTheme.Dark);
            RaisePropertyChanged("DisplayTheme");
            // The default argument false writes the Info log level.
            SetEnhancedLogging();
            _updateService.BetaChannelUpdates = false;
            _policiesService.UseProxyServer = false;
            SetAllowDataCollection(true);
        }

        /// <summary>
        /// Period 0 keeps minutes, 1 multiplies by 60 and 2 by 1440; for example, 3 with period 2
        /// gives 4320. Any other period ignores `interval` and writes 15 minutes.
        /// </summary>
        private void SetUpdateCheckInterval(int interval, int period)
        {
            var intervalInMinutes = _minMinutes;
            switch (period)
            {
                case 0:
                    intervalInMinutes = interval;
                    break;
                case 1:
                    intervalInMinutes = interval * _minutesInHour;
                    break;
                case 2:
                    intervalInMinutes = interval * _minutesInDay;
                    break;
            }
            _updateService.UpdateCheckInterval = (uint)intervalInMinutes;
        }

        private void SetUpdateCheckIntervals(uint minutes)
        {
            // Below 60 minutes gives the minutes list, below 1440 the hours list, and otherwise
            // the days list. For example, 1440 gives days.
            UpdateCheckIntervals = (minutes) switch
            {
                _ when minutes < _minutesInHour => GetUpdateCheckIntervals(UpdateCheckPeriod.Minutes),
                _ when minutes < _minutesInDay => GetUpdateCheckIntervals(UpdateCheckPeriod.Hours),
                _ => GetUpdateCheckIntervals(UpdateCheckPeriod.Days),
            };
        }

        private void SetDelayStartInterval(int index = 0)
        {
            // Index to milliseconds: index 0 gives 15000, and index 11 gives 12 × 15000 = 180000.
            _valreTec.DelayInterval = (index + 1) * (_defaultDelayStartInterval * 1000);
        }

        private void SetSelfProtection(bool enabled = true)
        {
            if (enabled)
            {
                _spService.EnableProtection();
            }
            else
            {
                _spService.DisableProtection();
            }
        }

        private void SetSelfProtectionEarlyStart(bool enabled = false)
        {
            // Early start maps to the Model start mode, and off maps to Lazy.
            _spService.SetStartMode(enabled ? _SpStartMode.SpStartModeModel : _SpStartMode.SpStartModeLazy);
        }

        private void SetWindowsSecurityCenterIntegration(bool enabled = true)
        {
            _rtpService.WacIntegration = enabled ? _WACIntegrationSetting.WacIntegrationEnabled : _WACIntegrationSetting.WacIntegrationDisabled;
        }

        private void SetDisplayThemeSettings(SettingsDisplayTheme value)
        {
            _themeService.SettingsDisplayTheme = value;
            // Publishes the theme service's resulting `Theme` rather than the requested setting,
            // so subscribers get the theme the service resolved.
            _eventAggregator.GetEvent<ThemeChanged>().Publish(_themeService.Theme);
        }

        //sets the UI language, returns true if language exists and UI language has been successfully updated.
        private bool SetLanguageSettings(string languageCode)
        {
            // The key is a display name, since the `Language` setter passes names, not codes. The
            // code is read from the dictionary value.
            if (!_languagesDictionary.ContainsKey(languageCode))
            {
                return false;
            }
            // The live translation code is switched first, and then the same code is saved as the
            // stored display language.
            TranslationService.LanguageCode = _languagesDictionary[languageCode];
            _policiesService.DisplayLanguage = _languagesDictionary[languageCode];

            return true;
        }

        private void SetAllowDataCollection(bool enabled = true)
        {
            // Both services get the same value, so the combined `AllowDataCollection` getter reads
            // back what was set.
            _telemetryService.AllowDataCollection = enabled;
            _cloudService.AllowDataCollection = enabled;
        }

        private void SetEnhancedLogging(bool enabled = false)
        {
            _valreTec.LogLevel = enabled ? _SCLogLevel.SCLogLevelTrace : _SCLogLevel.SCLogLevelInfo;
        }

        /// <summary>
        /// English is seeded first. Each translation file adds its display name and takes its code
        /// from the second-last extension. For example, "strings.de-DE.json" loses ".json" and
        /// yields "de-DE". Blank or repeated names are skipped, so the first entry for a name wins,
        /// including the seeded English.
        /// </summary>
        private void GenerateLanguageList()
        {
            _languages = new List<string>();
            _languagesDictionary = new Dictionary<string, string>()
            {
                { "English", "en-US" }
            };

            // Load langauges into memory
            foreach (string languageFile in TranslationService.GetAvailableTranslationFiles())
            {
                string languageName = TranslationService.GetLanguageName(languageFile);
                string languageIsoName = Path.GetExtension(Path.GetFileNameWithoutExtension(languageFile)).Replace(".", "");

                if (!string.IsNullOrWhiteSpace(languageName) && !_languagesDictionary.ContainsKey(languageName))
                {
                    _languagesDictionary.Add(languageName, languageIsoName);
                }
            }

            // "en-US" sorts first because false orders before true. The rest follow by code, and
            // the list holds display names only.
            _languages = _languagesDictionary.OrderBy(x => x.Value != "en-US").ThenBy(x => x.Value).Select(x => x.Key).ToList();
        }
        #endregion // Private
    }
}
