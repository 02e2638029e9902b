/*
 * Backs a settings page of protection toggles. Each bound bool property reads its state through
 * the premium-license gate and a protection service, and each setter starts, stops or configures
 * that service, in most cases only when tamper protection does not lock changes. Dependent toggles
 * are chained through confirmation dialogs: enabling brute-force checking first offers to enable
 * web protection, disabling web protection first offers to disable brute-force checking, and the
 * script option needs malware protection on. The constructor subscribes to service events and
 * re-raises PropertyChanged for the affected properties, and some handlers also push linked values
 * back into the services. Commands open modals through the event aggregator, show dialogs, open
 * the upgrade cart or a web page, or restore all protections.
 */
using System;
using System.Linq;
using Draberia.Protection.Interop;
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Defines;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    public class ProtectionSettingsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IDialogService _dialogService;
        private readonly IRTPService _rtpService;
        private readonly IMWACService _mwacService;
        private readonly IARWService _arwService;
        private readonly IAEService _aeService;
        private readonly ILicenseService _licenseService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IPoliciesService _policiesService;
        private readonly IOSFacilities _osFacilities;
        private readonly ICleanService _cleanService;
        private readonly ICustomizationService _customizationService;
        private readonly ITamperProtectionService _tamperProtectionService;
        private readonly ILaunchCartService _launchCartService;
        private readonly IAmplitudeService _amplitudeService;
        /// <summary>
        /// Prefix for telemetry sources. It is sent as navigationSource to the premium dialog and
        /// joined with an automation id for the upgrade cart. For example, id "X" gives
        /// "Settings.pageProtection.X".
        /// </summary>
        private readonly string _rootTelemetry = "Settings.pageProtection";

        /// <summary>
        /// Stores the services and wires their events so the bound toggles refresh when state
        /// changes outside this page. For each protection, both the state event and the status
        /// event trigger the same refresh.
        /// </summary>
        public ProtectionSettingsViewModel(IDialogService dialogService,
            IRTPService rtpService,
            IMWACService mwacService,
            IARWService arwService,
            IAEService aeService,
            ILicenseService licenseService,
            IEventAggregator eventAggregator,
            IPoliciesService policiesService,
            IOSFacilities osFacilities,
            ICleanService cleanService,
            ICustomizationService customizationService,
            ITamperProtectionService tamperProtectionService,
            ILaunchCartService launchCartService,
            IAmplitudeService amplitudeService)
        {
            _dialogService = dialogService;
            _rtpService = rtpService;
            _mwacService = mwacService;
            _arwService = arwService;
            _aeService = aeService;
            _licenseService = licenseService;
            _eventAggregator = eventAggregator;
            _policiesService = policiesService;
            _osFacilities = osFacilities;
            _cleanService = cleanService;
            _customizationService = customizationService;
            _tamperProtectionService = tamperProtectionService;
            _launchCartService = launchCartService;
            _amplitudeService = amplitudeService;

            _licenseService.LicenseStatePremiumChanged += OnLicenseStatePremiumChanged;
            _mwacService.ProtectionStateChanged += _ => RaisePropertyChanged(nameof(WebProtection));
            _mwacService.ProtectionStatusChanged += _ => RaisePropertyChanged(nameof(WebProtection));
            // RTP events go through OnMalwareProtectionChanged, which also writes AMSIProtection,
            // instead of only raising the property.
            _rtpService.ProtectionStateChanged += _ => OnMalwareProtectionChanged();
            _rtpService.ProtectionStatusChanged += _ => OnMalwareProtectionChanged();
            _arwService.ProtectionStateChanged += _ => RaisePropertyChanged(nameof(RansomwareProtection));
            _arwService.ProtectionStatusChanged += _ => RaisePropertyChanged(nameof(RansomwareProtection));
            // AE state and status events rewrite the email-attachment option to match
            // ExploitProtection before raising the property.
            _aeService.ProtectionStateChanged += _ => OnProtectionStateChange();
            _aeService.ProtectionStatusChanged += _ => OnProtectionStateChange();
            _aeService.OptionChanged += OnOptionChanged;
            // When AutoClean changes elsewhere, mass unquarantine is set to the new value.
            // AutomaticallyUnquarantineFalsePositive is raised after the clean service is updated,
            // so bindings read the new value.
            _rtpService.AutoCleanChanged += newState =>
            {
                RaisePropertyChanged(nameof(AutomaticallyQuarantineMalware));
                _cleanService.SetEnabledMassUnquarantine(newState);
                RaisePropertyChanged(nameof(AutomaticallyUnquarantineFalsePositive));
            };
            _policiesService.ProtectedAreasChanged += _ => RaisePropertyChanged(nameof(TamperProtection));
            _policiesService.RestrictAccessChanged += _ => RaisePropertyChanged(nameof(TamperProtection));
            _policiesService.TamperProtectionChanged += _ => RaisePropertyChanged(nameof(TamperProtection));
            // Only the link caption depends on display language, because it is looked up through
            // TranslationService on every read.
            _policiesService.DisplayLanguageChanged += _ => RaisePropertyChanged(nameof(BrowserGuardSettingsLinkCaption));
            _mwacService.BFPStateChanged += _ => RaisePropertyChanged(nameof(BruteForceProtection));
        }

        /// <summary>
        /// Navigation hooks do nothing. Every bound value is read live from the services, so there
        /// is nothing to load on arrival or save on departure.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Returning true lets Prism reuse an existing instance in the region for a navigation
        /// request instead of creating another one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        #region ICommand
        /// <summary>
        /// Each command is created on first access and cached in its backing field, so the view
        /// always binds to the same instance. The string parameter is an automation id, and only
        /// the upsell command uses it.
        /// </summary>
        private DelegateCommand<string> _configureProtectedAppsCommand;
        public DelegateCommand<string> ConfigureProtectedAppsCommand =>
            _configureProtectedAppsCommand ?? (_configureProtectedAppsCommand = new DelegateCommand<string>(OnConfigureProtectedAppsCommand));

        private DelegateCommand<string> _configureTamperProtectionCommand;
        public DelegateCommand<string> ConfigureTamperProtectionCommand =>
            _configureTamperProtectionCommand ?? (_configureTamperProtectionCommand = new DelegateCommand<string>(OnConfigureTamperProtectionCommand));

        private DelegateCommand<string> _configureAdvancedExploitProtectionCommand;
        public DelegateCommand<string> ConfigureAdvancedExploitProtectionCommand =>
            _configureAdvancedExploitProtectionCommand ?? (_configureAdvancedExploitProtectionCommand = new DelegateCommand<string>(OnConfigureAdvancedExploitProtectionCommand));

        private DelegateCommand<string> _premiumUpsellCommand;
        public DelegateCommand<string> PremiumUpsellCommand =>
            _premiumUpsellCommand ?? (_premiumUpsellCommand = new DelegateCommand<string>(ExecutePremiumUpsellCommand));

        private DelegateCommand<string> _restoreDefaultSettingsCommand;
        /// <summary>
        /// The restore command can run only while IsProtectionLocked(true) reports no lock.
        /// </summary>
        public DelegateCommand<string> RestoreDefaultSettingsCommand =>
            _restoreDefaultSettingsCommand ?? (_restoreDefaultSettingsCommand = new DelegateCommand<string>(ExecuteRestoreDefaultSettingsCommand, (_) => !_tamperProtectionService.IsProtectionLocked(true)));

        private DelegateCommand _bfpAdvancedSettingsCommand;
        public DelegateCommand BFPAdvancedSettingsCommand =>
            _bfpAdvancedSettingsCommand ?? (_bfpAdvancedSettingsCommand = new DelegateCommand(ExecuteBFPAdvancedSettingsCommand));

        private DelegateCommand _openBrowserGuardSettingsCommand;
        public DelegateCommand OpenBrowserGuardSettingsCommand =>
            _openBrowserGuardSettingsCommand ?? (_openBrowserGuardSettingsCommand = new DelegateCommand(ExecuteOpenBrowserGuardSettingsCommand));
        #endregion

        #region Binding Properties
        /// <summary>
        /// With KeepAlive false, Prism removes this view from its region when it is deactivated, so
        /// returning to the page builds a new instance.
        /// </summary>
        public bool KeepAlive => false;

        public bool IsNotSafeMode => !_osFacilities.IsSafeMode();

        /// <summary>
        /// Suffix for automation ids: empty for licensed users, "PremiumOnly" otherwise.
        /// </summary>
        public string AutomationIdAppendString => IsUserLicensed ? "" : "PremiumOnly";

        /// <summary>
        /// True when the unlimited-settings module customizations contain
        /// HideProtectionAntiExploitSettings. The list is queried again on each read.
        /// </summary>
        public bool HideAntiExploitSettings => _customizationService.GetCustomizations(CustomizableModule.UnlimitedSettingsModule).Contains(CustomizationType.HideProtectionAntiExploitSettings);
        /// <summary>
        /// The caption matches the target chosen by ExecuteOpenBrowserGuardSettingsCommand: the
        /// settings text for Chrome or Edge, the help text otherwise.
        /// </summary>
        public string BrowserGuardSettingsLinkCaption => IsDefaultBrowserChromeOrEdge ? TranslationService.GetValue("OpenBrowserGuardSettings") : TranslationService.GetValue("ViewHelpDocumentation");

        public bool AutomaticallyQuarantineMalware
        {
            // Reads false for unlicensed users, whatever the RTP AutoClean flag holds.
            get => IsUserLicensed && _rtpService.AutoClean;
            set
            {
                // Setting auto-clean also sets mass unquarantine to the same value and refreshes
                // that property. Turning quarantine off therefore turns unquarantine off too.
                _rtpService.SetAutoClean(value);
                _cleanService.SetEnabledMassUnquarantine(value);
                RaisePropertyChanged(nameof(AutomaticallyUnquarantineFalsePositive));
            }
        }

        public bool AutomaticallyUnquarantineFalsePositive
        {
            // Can be set on its own, but a later AutoClean change or license change overwrites it
            // with the AutoClean value.
            get => _cleanService.EnableMassUnquarantine;
            set => _cleanService.SetEnabledMassUnquarantine(value);
        }

        public bool BruteForceProtection
        {
            // Reads BFPSettings.IsBFPEnabled and shows false when the user is not licensed.
            get => _mwacService.BFPSettings.IsBFPEnabled && IsUserLicensed;
            set
            {
                // doIt starts true, and the dialog callback clears it on Cancel. The check after
                // ShowDialog depends on the callback having run by then, which Prism's modal
                // ShowDialog provides.
                bool doIt = true;

                // need to turn on the overall webProtection first
                if (value && !WebProtection)
                {
                    // Example: enabling while WebProtection reads false shows the prompt first. OK
                    // sets WebProtection true, which starts the web service if its status is
                    // Stopped, and BFP is then enabled. Cancel leaves both unchanged.
                    DialogParameters dialogParameters = new DialogParameters
                    {
                        {"title", TranslationService.GetValue("TurnOnBruteForceProtection") },
                        {"header", TranslationService.GetValue("TurnOnBruteForceProtection") },
                        {"body", TranslationService.GetValue("TurnOnBruteForceProtectionDescription") },
                        {"buttonTextPrimary", TranslationService.GetValue("TurnOn") },
                        {"buttonTextSecondary", TranslationService.GetValue("Cancel") },
                        {"buttonResultPrimary", ButtonResult.OK },
                        {"buttonResultSecondary", ButtonResult.Cancel },
                        {"height", 160 },
                        {"width", 460},
                        {"automationID", "dialogTurnOnBruteForceProtection"}
                    };

                    _dialogService.ShowDialog(DialogNames.SimpleDialog, dialogParameters, result =>
                    {
                        if (result.Result == ButtonResult.OK)
                        {
                            // Goes through the WebProtection setter, so the tamper-lock and status
                            // checks apply to starting the web service.
                            WebProtection = true;
                            doIt = true;
                            return;
                        }

                        doIt = false;
                    });
                }

                if (doIt)
                {
                    // No tamper-lock check is made before changing the BFP flag.
                    _mwacService.SetBFPEnabled(value);
                }
            }
        }

        public bool WebProtection
        {
            // Both licensing and the service's own enable flag must be true for the toggle to show
            // on.
            get => IsUserLicensed && _mwacService.IsProtectionEnabled;
            set
            {
                bool doIt = true;

                // need to turn off the bfp check first
                if (!value && BruteForceProtection)
                {
                    // Disabling web protection while BruteForceProtection is on asks to disable
                    // BFP as well. OK turns BFP off and leaves doIt true, so web protection stops
                    // below. Cancel clears doIt and nothing changes.
                    DialogParameters dialogParameters = new DialogParameters
                    {
                        {"title", TranslationService.GetValue("TurnOffWebProtection") },
                        {"header", TranslationService.GetValue("TurnOffWebProtection") },
                        {"body", TranslationService.GetValue("TurnOffWebProtectionDescription") },
                        {"buttonTextPrimary", TranslationService.GetValue("TurnOff") },
                        {"buttonTextSecondary", TranslationService.GetValue("Cancel") },
                        {"buttonResultPrimary", ButtonResult.OK },
                        {"buttonResultSecondary", ButtonResult.Cancel },
                        {"height", 160 },
                        {"width", 460},
                        {"automationID", "dialogTurnOffWebProtection"},

                    };

                    _dialogService.ShowDialog(DialogNames.SimpleDialog, dialogParameters, result =>
                    {
                        if (result.Result == ButtonResult.OK)
                        {
                            BruteForceProtection = false;
                            return;
                        }

                        doIt = false;
                    });
                }

                // Every start and stop below is skipped while tamper protection reports the
                // settings locked.
                if (doIt && !_tamperProtectionService.IsProtectionLocked(true))
                {
                    // The effective status is Stopped whenever the service state is not Enabled.
                    // So Running stops the service, Stopped starts it, and any other status leaves
                    // it alone.
                    _MwacStatus status = WebProtectionStatus();

                    // The return only ends the setter early. The setter raises no PropertyChanged;
                    // the refresh comes from the service's state or status events wired in the
                    // constructor.
                    if (!value && status == _MwacStatus.MwacStatus_Running)
                    {
                        _mwacService.StopProtection();
                        return;
                    }

                    if (value && status == _MwacStatus.MwacStatus_Stopped)
                    {
                        _mwacService.StartProtection();
                    }
                }
            }
        }

        public bool MalwareProtection
        {
            get => IsUserLicensed && _rtpService.IsProtectionEnabled;
            set
            {
                // this protection logic is under tamper protection if enabled
                if (!_tamperProtectionService.IsProtectionLocked(true))
                {
                    // Same state-gated mapping as web protection: a Running status can be stopped,
                    // a Stopped status can be started, and any other status is ignored.
                    _RTPStatus status = RealTimeProtectionStatus();

                    if (!value && status == _RTPStatus.RTPStatus_Running)
                    {
                        // When the RTP service raises its events after this,
                        // OnMalwareProtectionChanged sets AMSIProtection to the new
                        // MalwareProtection value.
                        _rtpService.StopProtection();
                        return;
                    }

                    if (value && status == _RTPStatus.RTPStatus_Stopped)
                    {
                        _rtpService.StartProtection();
                    }
                }
            }
        }

        public bool AdvancedScriptAndFilelessProtection
        {
            get => IsUserLicensed && _rtpService.AMSIProtection;
            set
            {
                bool doIt = true;

                // need to turn on malware protection first
                if (value && !MalwareProtection)
                {
                    // Example: enabling the script option while malware protection is off shows
                    // the prompt. OK runs the MalwareProtection setter and then sets
                    // AMSIProtection true below. Cancel leaves both off.
                    DialogParameters dialogParameters = new DialogParameters
                    {
                        {"title", TranslationService.GetValue("TurnOnMalwareProtection") },
                        {"header", TranslationService.GetValue("TurnOnMalwareProtection") },
                        {"body", TranslationService.GetValue("TurnOnMalwareProtectionDescription") },
                        {"buttonTextPrimary", TranslationService.GetValue("TurnOn") },
                        {"buttonTextSecondary", TranslationService.GetValue("Cancel") },
                        {"buttonResultPrimary", ButtonResult.OK },
                        {"buttonResultSecondary", ButtonResult.Cancel },
                        {"height", 160 },
                        {"width", 460},
                        {"automationID", "dialogTurnOnMalwareProtection"},

                    };

                    _dialogService.ShowDialog(DialogNames.SimpleDialog, dialogParameters, result =>
                    {
                        if (result.Result == ButtonResult.OK)
                        {
                            MalwareProtection = true;
                            doIt = true;
                            return;
                        }

                        doIt = false;
                    });
                }

                // this protection logic is under tamper protection if enabled
                if (doIt && !_tamperProtectionService.IsProtectionLocked(true))
                {
                    // A later RTP state or status event replaces this with the MalwareProtection
                    // value in OnMalwareProtectionChanged.
                    _rtpService.AMSIProtection = value;
                }
            }
        }

        public bool RansomwareProtection
        {
            get => IsUserLicensed && _arwService.IsProtectionEnabled;
            set
            {
                // this setting is under tamper protection if enabled
                if (!_tamperProtectionService.IsProtectionLocked(true))
                {
                    // Same state-gated status mapping, applied to the ARW service.
                    _ArwStatus status = RansomwareProtectionStatus();

                    if (!value && status == _ArwStatus.ArwStatus_Running)
                    {
                        _arwService.StopProtection();
                        return;
                    }

                    if (value && status == _ArwStatus.ArwStatus_Stopped)
                    {
                        _arwService.StartProtection();
                    }
                }
            }
        }

        public bool ExploitProtection
        {
            get => IsUserLicensed && _aeService.IsProtectionEnabled;
            set
            {
                // this protection logic is under tamper protection if enabled
                if (!_tamperProtectionService.IsProtectionLocked(true))
                {
                    // Same state-gated status mapping, applied to the AE service. Enabling here
                    // later drives OnProtectionStateChange, which writes the email-attachment
                    // option.
                    _AeStatus status = ExploitProtectionStatus();

                    if (!value && status == _AeStatus.AeStatus_Running)
                    {
                        _aeService.StopProtection();
                        return;
                    }

                    if (value && status == _AeStatus.AeStatus_Stopped)
                    {
                        _aeService.StartProtection();
                    }
                }
            }
        }

        public bool BlockPotentiallyMaliciousEmailAttachments
        {
            // The option is an int converted by ConvertToBool, so any nonzero value reads as on.
            get => IsUserLicensed && ConvertToBool(_aeService.GetOption(_AeOptionName.AeOption_CfgCreateProcessBlockOverrideNonSepManagedMsOfficeChildProcess));
            set
            {
                // this protection logic is under tamper protection if enabled
                if (!_tamperProtectionService.IsProtectionLocked(true))
                {
                    // With exploit protection on, the option is written directly. With it off,
                    // enabling only offers the enable dialog, with no follow-up modal, and the
                    // option is not written here. Disabling does nothing. Once exploit protection
                    // starts, OnProtectionStateChange writes the option as 1.
                    if (ExploitProtection)
                    {
                        _aeService.SetOption(_AeOptionName.AeOption_CfgCreateProcessBlockOverrideNonSepManagedMsOfficeChildProcess, ConvertFromBool(value));
                        return;
                    }

                    if (value)
                    {
                        ShowTurnOnExploitProtectionDialog(null);
                    }
                }
            }
        }
        /// <summary>
        /// AE options are ints: 0 means off and any other value means on. ConvertFromBool writes
        /// exactly 1 or 0.
        /// </summary>
        private bool ConvertToBool(int value)
        {
            return value != 0;
        }
        private int ConvertFromBool(bool value)
        {
            return value ? 1 : 0;
        }

        public bool TamperProtection
        {
            // Mirrors RestrictAccess from the policies service, shown as false when the user is
            // not licensed.
            get => IsUserLicensed ? _policiesService.RestrictAccess : false;
            set
            {
                // TamperProtectionLock may show a password dialog, and the change goes ahead only
                // if that was not cancelled. Turning on opens the tamper-protection modal instead
                // of setting a value here. Turning off resets the tamper settings.
                if (!TamperProtectionLock())
                {
                    if (value)
                    {
                        _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.TamperProtection);
                    }
                    else
                    {
                        ResetTamperProtectionConfig();
                    }
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Most toggle getters combine this flag with the service value, so unlicensed users see
        /// them off. AutomaticallyUnquarantineFalsePositive does not use it.
        /// </summary>
        public bool IsUserLicensed => _licenseService.HasPremiumFeatures;

        public bool IsTeams => _customizationService.GetCustomizations(CustomizableModule.AppModule).Contains(CustomizationType.Teams);
        public bool IsDefaultBrowserChromeOrEdge
        {
            get
            {
                // Asked on each read with no caching, so the caption and the opened page track the
                // current default browser.
                DefaultBrowser db = _osFacilities.GetDefaultBrowser();
                return db == DefaultBrowser.Chrome || db == DefaultBrowser.Edge;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Realigns mass unquarantine with AutoClean, then raises the main license-gated toggles so
        /// bindings recheck IsUserLicensed.
        /// </summary>
        private void OnLicenseStatePremiumChanged(_LicenseStateEnum license)
        {
            _cleanService.SetEnabledMassUnquarantine(_rtpService.AutoClean);

            //raise all property changed events for all protection events if the license property changes
            RaisePropertyChanged(nameof(IsUserLicensed));
            RaisePropertyChanged(nameof(WebProtection));
            RaisePropertyChanged(nameof(MalwareProtection));
            RaisePropertyChanged(nameof(RansomwareProtection));
            RaisePropertyChanged(nameof(ExploitProtection));
            RaisePropertyChanged(nameof(AutomaticallyQuarantineMalware));
            RaisePropertyChanged(nameof(AutomaticallyUnquarantineFalsePositive));
            RaisePropertyChanged(nameof(BruteForceProtection));
            RaisePropertyChanged(nameof(TamperProtection));
        }

        /// <summary>
        /// Gives the value the setters compare: the live status only when the state is Enabled,
        /// otherwise Stopped. For example, state Disabled with status Running yields Stopped, so
        /// the setter will not try to stop it.
        /// </summary>
        private _MwacStatus WebProtectionStatus()
        {
            return _mwacService.ProtectionState == _MwacState.MwacState_Enabled ? _mwacService.ProtectionStatus : _MwacStatus.MwacStatus_Stopped;
        }

        /// <summary>
        /// Same state-gated mapping for the RTP service, used by MalwareProtection.
        /// </summary>
        private _RTPStatus RealTimeProtectionStatus()
        {
            return _rtpService.State == _RTPState.RTPState_Enabled ? _rtpService.Status : _RTPStatus.RTPStatus_Stopped;
        }

        /// <summary>
        /// Same mapping for the ARW service, used by RansomwareProtection.
        /// </summary>
        private _ArwStatus RansomwareProtectionStatus()
        {
            return _arwService.ProtectionState == _ArwState.ArwState_Enabled ? _arwService.ProtectionStatus : _ArwStatus.ArwStatus_Stopped;
        }

        /// <summary>
        /// Same mapping for the AE service, used by ExploitProtection.
        /// </summary>
        private _AeStatus ExploitProtectionStatus()
        {
            return _aeService.ProtectionState == _AeState.AeState_Enabled ? _aeService.ProtectionStatus : _AeStatus.AeStatus_Stopped;
        }

        /// <summary>
        /// Every RTP event forces AMSIProtection to MalwareProtection. Because that getter includes
        /// the license gate, an unlicensed user also gets AMSIProtection set false here.
        /// </summary>
        private void OnMalwareProtectionChanged()
        {
            _rtpService.AMSIProtection = MalwareProtection; // linked behavior

            RaisePropertyChanged(nameof(MalwareProtection));
            RaisePropertyChanged(nameof(AdvancedScriptAndFilelessProtection)); // linked behavior
        }

        /// <summary>
        /// On each AE event the email-attachment option is written as 1 or 0 from
        /// ExploitProtection. Enabling exploit protection thus turns the option on, and disabling
        /// it clears the option.
        /// </summary>
        private void OnProtectionStateChange()
        {
            _aeService.SetOption(_AeOptionName.AeOption_CfgCreateProcessBlockOverrideNonSepManagedMsOfficeChildProcess, ConvertFromBool(ExploitProtection)); // linked behavior
            RaisePropertyChanged(nameof(ExploitProtection));
        }

        /// <summary>
        /// Only the email-attachment option backs a bound property here, so other options are
        /// ignored.
        /// </summary>
        private void OnOptionChanged(_AeOptionName option, int value)
        {
            if (option == _AeOptionName.AeOption_CfgCreateProcessBlockOverrideNonSepManagedMsOfficeChildProcess)
            {
                RaisePropertyChanged(nameof(BlockPotentiallyMaliciousEmailAttachments));
            }
        }

        /// <summary>
        /// Has three outcomes. Unlicensed users get the premium navigation dialog tagged with
        /// _rootTelemetry. Licensed users with exploit protection on go straight to the protected
        /// apps modal. Everyone else sees the enable dialog, which opens that modal after OK.
        /// </summary>
        private void OnConfigureProtectedAppsCommand(string automationId)
        {
            if (!IsUserLicensed)
            {
                _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.UnifiedNavigationTeamsDialog, new NavigationParameters { { "isPremiumFeature", true }, { "navigationSource", _rootTelemetry } });
                return;
            }
            if (ExploitProtection)
            {
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.ProtectedApplications);
                return;
            }
            ShowTurnOnExploitProtectionDialog(PrimaryModalType.ProtectedApplications);
        }

        /// <summary>
        /// Same three-way flow as the protected apps command, ending at the advanced exploit
        /// settings modal.
        /// </summary>
        private void OnConfigureAdvancedExploitProtectionCommand(string automationId)
        {
            if (!IsUserLicensed)
            {
                _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.UnifiedNavigationTeamsDialog, new NavigationParameters { { "isPremiumFeature", true }, { "navigationSource", _rootTelemetry } });
                return;
            }
            if (ExploitProtection)
            {
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.AdvancedExploitProtectionSettings);
                return;
            }
            ShowTurnOnExploitProtectionDialog(PrimaryModalType.AdvancedExploitProtectionSettings);
        }

        /// <summary>
        /// On OK, this sets ExploitProtection through its setter, so the tamper lock and status
        /// rules apply, and then publishes the given modal. A null argument, as passed from the
        /// email-attachment setter, publishes nothing.
        /// </summary>
        private void ShowTurnOnExploitProtectionDialog(PrimaryModalType? primaryModalType)
        {
            DialogParameters dialogParameters = new DialogParameters
            {
                {"title", TranslationService.GetValue("TurnOnExploitProtectionHeader") },
                {"header", TranslationService.GetValue("TurnOnExploitProtectionHeader") },
                {"body", TranslationService.GetValue("TurnOnExploitProtectionDescription") },
                {"buttonTextPrimary", TranslationService.GetValue("TurnOn") },
                {"buttonTextSecondary", TranslationService.GetValue("Cancel") },
                {"buttonResultPrimary", ButtonResult.OK },
                {"buttonResultSecondary", ButtonResult.Cancel },
                {"height", 160 },
                {"width", 460},
                {"automationID", "dialogTurnOnExploitProtection"}
            };

            _dialogService.ShowDialog(DialogNames.SimpleDialog, dialogParameters, result =>
            {
                if (result.Result == ButtonResult.OK)
                {
                    ExploitProtection = true;
                    if (primaryModalType != null)
                    {
                        _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish((PrimaryModalType)primaryModalType);
                    }
                }
            });
        }

        /// <summary>
        /// Opens the tamper-protection modal unless a required password dialog was cancelled.
        /// </summary>
        private void OnConfigureTamperProtectionCommand(string automationId)
        {
            if (!TamperProtectionLock())
            {
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.TamperProtection);
            }
        }

        private void ExecutePremiumUpsellCommand(string automationId)
        {
            // Example: automation id "btnUpgrade" opens the cart with source
            // "Settings.pageProtection.btnUpgrade".
            _launchCartService.OpenUpgradeToPremium($"{_rootTelemetry}.{automationId}");
        }

        /// <summary>
        /// The confirmation uses Yes as its primary result. The callback restores defaults only if
        /// the license still has premium features when it runs, so unlicensed users see the dialog
        /// but nothing changes.
        /// </summary>
        private void ExecuteRestoreDefaultSettingsCommand(string automationId)
        {
            string automationIdCancel = "dialogRestoreDefaultSettingsConfirmation";

            DialogParameters dialogParameters = new DialogParameters
            {
                {"header", TranslationService.GetValue("ResetSettingsConfirmationTitle") },
                {"body", TranslationService.GetValue("ResetProtectionSettingsConfirmationContent") },
                {"buttonTextPrimary", TranslationService.GetValue("Confirm") },
                {"buttonTextSecondary", TranslationService.GetValue("Cancel") },
                {"buttonResultPrimary", ButtonResult.Yes },
                {"buttonResultSecondary", ButtonResult.Cancel },
                {"title", TranslationService.GetValue("ResetSettingsConfirmationTitle") },
                {"height", 230 },
                {"width", 460 },
                {"automationID", automationIdCancel}
            };

            _dialogService.ShowDialog(DialogNames.SimpleDialog, dialogParameters, result =>
            {
                if (result.Result == ButtonResult.Yes && _licenseService.HasPremiumFeatures)
                {
                    RestoreDefaultsForLicensed();
                }
            });
        }

        private void ExecuteBFPAdvancedSettingsCommand()
        {
            // Publishes the BFP advanced settings modal without checking the license or web
            // protection.
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.BFPAdvancedSettings);
        }

        private void ExecuteOpenBrowserGuardSettingsCommand()
        {
            // Picks the browser settings page for Chrome or Edge and the help page otherwise,
            // matching BrowserGuardSettingsLinkCaption. It then opens that page and records a
            // Launch Page event with the same URL.
            string url = IsDefaultBrowserChromeOrEdge ? "https://account.vendor.example/public/browser-guard#settings" : "https://help.vendor.example/hc/en-us/sections/31589204219547-Use-the-App";
            _osFacilities.OpenUrl(new Uri(url));

            _amplitudeService.AddEvent(
                eventType: "Launch Page",
                eventProperties: new AmplitudeEventProperties
                {
                    Type = "generic",
                    Url = url
                }
            );
        }

        private void ResetTamperProtectionConfig()
        {
            // The reset is followed by a direct raise of TamperProtection so the toggle rereads
            // RestrictAccess.
            _tamperProtectionService.ResetSettings();

            RaisePropertyChanged(nameof(TamperProtection));
        }

        private bool TamperProtectionLock()
        {
            // Returns true only when access is restricted, the service reports locked, and the
            // password dialog closes with anything other than OK. Otherwise it returns false,
            // either without prompting or after a correct password. This relies on the modal
            // callback running before the return.
            bool locked = false;

            if (_policiesService.RestrictAccess && _tamperProtectionService.IsLocked())
            {
                _dialogService.ShowDialog(DialogNames.TamperProtectionPasswordDialog, null, result =>
                {
                    if (result.Result != ButtonResult.OK)
                    {
                        locked = true;
                    }
                });
            }

            return locked;
        }

        /// <summary>
        /// Calls the services directly, without the tamper-lock checks, status mapping or prompts
        /// that the setters use. Each protection is started only if it is not already enabled.
        /// </summary>
        private void RestoreDefaultsForLicensed()
        {
            #region Web Protection
            if (!_mwacService.IsProtectionEnabled)
            {
                _mwacService.StartProtection();
            }
            #endregion

            #region Malware Protection
            if (!_rtpService.IsProtectionEnabled)
            {
                _rtpService.StartProtection();
            }
            #endregion

            #region Ransomware Protection
            if (!_arwService.IsProtectionEnabled)
            {
                _arwService.StartProtection();
            }
            #endregion

            #region Exploit Protection and Advanced Threats Defense
            // When exploit protection is off, the email option is left to OnProtectionStateChange
            // once the start raises AE events. When it is already on, the option is set to 1 here.
            if (!_aeService.IsProtectionEnabled)
            {
                _aeService.StartProtection();
            }
            else
            {
                _aeService.SetOption(_AeOptionName.AeOption_CfgCreateProcessBlockOverrideNonSepManagedMsOfficeChildProcess, ConvertFromBool(true));
            }
            // AutoClean and mass unquarantine are both set true, and the unquarantine property is
            // refreshed, since the setter path is not used.
            _rtpService.SetAutoClean(true);
            _cleanService.SetEnabledMassUnquarantine(true);
            RaisePropertyChanged(nameof(AutomaticallyUnquarantineFalsePositive));
            #endregion

            #region Brute Force Protection
            // BFP is enabled directly, without the web-protection prompt that the
            // BruteForceProtection setter shows.
            _mwacService.SetBFPEnabled(true);
            #endregion

            #region Buisness Owner Protection
            ResetTamperProtectionConfig(); // applies to tamper protection service
            #endregion

            #region Advanced Script And FileLess Protection
            // Set last. A later RTP event can still replace it with the MalwareProtection value
            // through OnMalwareProtectionChanged.
            _rtpService.AMSIProtection = true;
            RaisePropertyChanged(nameof(AdvancedScriptAndFilelessProtection));
            #endregion
        }
        #endregion
    }
}
