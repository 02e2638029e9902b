using DryIoc;
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Core.Utils;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using PelvaZo.Services.SerializerContexts.License;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading.Tasks;

namespace PelvaZo.Services
{
    /// <summary>
    /// Service to handle all license-related messages and events.
    /// </summary>
    /// <seealso cref="LicenseService" />
    public partial class LicenseService : ILicenseService
    {
        private ILicenseControllerX _licenseController;
        private readonly ILogger<LicenseService> _logger;
        private ICymeTro _settings;
        private readonly IOSFacilities _osFacilities;
        private readonly BackgroundWorker _licenseCheckWorker;
        private ModuleData _premiumModule;
        private ModuleData _privacyModule;
        private AccountOwnerData _accountOwnerData;
        private PartnerProperties _partnerProperties;
        private string _userId;
        private string _sessionTokenStatus;
        private string _computerName;
        private bool _entitlementAutoRenew;
        private string _entitlementAutoRenewString;
        private bool _entitlementEnhancedAutoRenewFailed;
        private string _entitlementEnhancedAutoRenewString;
        private string _entitlementProductsCode;
        private DateTime? _entitlementStartDate;
        private string _entitlementStatus;
        private string _entitlementTermType;
        private int _entitlementVolumePurchased;
        private int _entitlementVolumeUsed;
        private int _entitlementVolumeAvailable;
        private string _entitlementSubscriptionId;
        private DateTime? _entitlementEndDate;
        private DateTime? _premiumExpirationDate;
        private int _graceTermDays;
        private string _installationToken;
        private _LicenseStateEnum _licenseStatePremium;
        private _LicenseStateEnum _licenseStatePrivacy;
        private string _machineId;
        private bool _staging;
        private bool _trialUsed;
        private string _transactionSource;
        private bool _isDeactivating;
        private bool _isDeactivatingTrial;
        private bool _isUnauthorizing;

        private const string YES = "yes";
        private const string FAILED = "failed";
        private const string TRIAL_STATUS_AVAILABLE = "trial_available";
        private const string IDTP_STATUS_ENROLLED = "enrolled";
        private const string IDTP_STATUS_ACTIVATED = "activated";
        private const string IDTP_STATUS_PENDING = "pending";
        private const string IDTP_STATUS_CANCELLED = "cancelled";
        private const string PDR_PENDING = "pending";
        private const string PDR_ACTIVATED = "activated";
        private const string PDR_CANCELLED = "cancelled";
        private const string PDR_NOT_ACTIVATED = "not_activated";

        private readonly object _stateLock = new object();

        /// <inheritdoc />
        public event Action<AccountOwnerData> AccountOwnerDataChanged;

        /// <inheritdoc />
        public event Action<string> InstallationTokenChanged;

        /// <inheritdoc />
        public event Action<string> EntitlementTermTypeChanged;

        /// <inheritdoc />
        public event Action<string> EntitlementStatusChanged;

        /// <inheritdoc />
        public event Action<string> EntitlementProductsCodeChanged;

        /// <inheritdoc />
        public event Action<_LicenseStateEnum> LicenseStatePremiumChanged;

        /// <inheritdoc />
        public event Action<_LicenseStateEnum, _LicenseStateEnum> LicenseStatePremiumChanging;

        /// <inheritdoc />
        public event Action<_LicenseStateEnum> LicenseStatePrivacyChanged;

        /// <inheritdoc />
        public event Action<DateTime?> PremiumExpirationDateChanged;

        /// <inheritdoc />
        public event Action<DateTime?> VPNExpirationDateChanged;

        /// <inheritdoc />
        public event Action<DateTime?> PremiumTrialExpirationDateChanged;

        /// <inheritdoc />
        public event Action<DateTime> EntitlementStartDateChanged;

        /// <inheritdoc />
        public event Action<DateTime?> EntitlementEndDateChanged;

        /// <inheritdoc />
        public event Action<bool> AutoRenewChanged;

        /// <inheritdoc />
        public event Action<bool> EnhancedAutoRenewChanged;

        /// <inheritdoc />
        public event Action<bool> PremiumTrialAvailableChanged;

        /// <inheritdoc />
        public event Action<bool> PremiumTrialUsedChanged;

        /// <inheritdoc />
        public event Action<string> MachineIdChanged;

        /// <inheritdoc />
        public event Action<string> TransactionSourceChanged;

        /// <inheritdoc />
        public event Action<int> EntitlementVolumeUsedChanged;

        /// <inheritdoc />
        public event Action<int> EntitlementVolumePurchasedChanged;

        /// <inheritdoc />
        public event Action<int> EntitlementVolumeAvailableChanged;

        /// <inheritdoc />
        public event Action<string> EntitlementSubscriptionIdChanged;

        /// <inheritdoc/>
        public event Action<bool> StagingChanged;

        /// <inheritdoc />
        public event Action<int> GraceTermDaysChanged;

        /// <inheritdoc/>
        public event Action<string> ComputerNameChanged;

        /// <inheritdoc />
        public event Action<bool> HasPremiumFeaturesChanged;

        /// <inheritdoc />
        public event Action<bool> HasVPNFeaturesChanged;

        /// <inheritdoc />
        public event Action<FreeVpnStatus> FreeVpnStatusChanged;

        /// <inheritdoc />
        public event Action ConfigUpdated;

        /// <inheritdoc />
        public event Action LicenseCheckCompleted;

        /// <inheritdoc />
        public event Action ModuleStateChanged;

        /// <inheritdoc />
        public event Action<ActivationResponseData> NewActivationResponse;

        /// <inheritdoc />
        public event Action<_ReturnCode> StartTrialResponse;

        /// <inheritdoc />
        public event Action<_ReturnCode> EndTrialResponse;

        /// <inheritdoc />
        public event Action<MBCodeData> MBCodeGenerationResponse;

        /// <inheritdoc />
        public event Action<string> ManageAccountLinkChanged;

        /// <inheritdoc />
        public event Action<string> ManageSubscriptionLinkChanged;

        /// <inheritdoc />
        public event Action<string> UserIdChanged;

        /// <inheritdoc />
        public event Action<string> SessionTokenStatusChanged;

        /// <inheritdoc />
        public event Action<bool> IsAuthorizedChanged;

        /// <inheritdoc />
        public event Action<bool> IsUnauthorizingChanged;

        /// <inheritdoc />
        public event Action<bool> IsDeactivatingChanged;

        /// <inheritdoc />
        public event Action<bool> IsDeactivatingTrialChanged;

        /// <summary>
        /// Gets the account owner data.
        /// </summary>
        /// <value>The account owner data.</value>
        public AccountOwnerData AccountOwnerData { get { return _accountOwnerData; } }

        /// <summary>
        /// Gets the partner properties.
        /// </summary>
        /// <value>The partner properties.</value>
        public PartnerProperties PartnerProperties { get { return _partnerProperties; } }

        /// <summary>
        /// Gets the unique identifier of the signed-in user.
        /// </summary>
        /// <value>The user identifier.</value>
        public string UserId { get { return _userId; } }

        /// <summary>
        /// Gets the status of the current session token.
        /// </summary>
        /// <value>The session token status.</value>
        public string SessionTokenStatus { get { return _sessionTokenStatus; } }

        /// <summary>
        /// Gets a value indicating whether entitlement auto renew is enabled.
        /// </summary>
        /// <value>True if Entitlement's auto renew is enabled, false otherwise.</value>
        public bool EntitlementAutoRenew { get { return _entitlementAutoRenew; } }

        /// <summary>
        /// Gets the entitlement auto renew string.
        /// </summary>
        /// <value>The entitlement auto renew string.</value>
        public string EntitlementAutoRenewString { get { return _entitlementAutoRenewString; } }

        /// <summary>
        /// Gets a value indicating whether the entitlement enhanced auto renew has failed.
        /// </summary>
        /// <value>True if Entitlement's enhanced auto renew is failed, false otherwise.</value>
        public bool EntitlementEnhancedAutoRenewFailed { get { return _entitlementEnhancedAutoRenewFailed; } }

        /// <summary>
        /// Gets the entitlement enhanced auto renew string.
        /// </summary>
        /// <value>The entitlement enhanced auto renew string.</value>
        public string EntitlementEnhancedAutoRenewString { get { return _entitlementEnhancedAutoRenewString; } }

        /// <summary>
        /// Gets the entitlement products code.
        /// </summary>
        /// <value>The entitlement products code.</value>
        public string EntitlementProductsCode { get { return _entitlementProductsCode; } }

        /// <summary>
        /// Gets the entitlement's start date.
        /// </summary>
        /// <value>The Entitlement's start date, Or null if the Entitlement is invalid.</value>
        public DateTime? EntitlementStartDate { get { return _entitlementStartDate; } }

        /// <summary>
        /// Gets the entitlement's end date.
        /// </summary>
        /// <value>The Entitlement's end date, Or null if the Entitlement is invalid.</value>
        public DateTime? EntitlementEndDate { get { return _entitlementEndDate; } }

        /// <summary>
        /// Gets the entitlement status.
        /// </summary>
        /// <value>The entitlement status.</value>
        public string EntitlementStatus { get { return _entitlementStatus; } }

        /// <summary>
        /// Gets the type of the entitlement term.
        /// </summary>
        /// <value>The type of the entitlement term.</value>
        public string EntitlementTermType { get { return _entitlementTermType; } }

        /// <summary>
        /// Gets the entitlement volume purchased.
        /// </summary>
        /// <value>The entitlement volume purchased.</value>
        public int EntitlementVolumePurchased { get { return _entitlementVolumePurchased; } }

        /// <summary>
        /// Gets the entitlement volume used.
        /// </summary>
        /// <value>The entitlement volume used.</value>
        public int EntitlementVolumeUsed { get { return _entitlementVolumeUsed; } }

        /// <summary>
        /// Gets the entitlement volume available.
        /// </summary>
        /// <value>The entitlement volume available.</value>
        public int EntitlementVolumeAvailable { get { return _entitlementVolumeAvailable; } }

        /// <summary>
        /// Gets the entitlement subscription id.
        /// </summary>
        /// <value>The entitlement subscription id.</value>
        public string EntitlementSubscriptionId { get { return _entitlementSubscriptionId; } }

        /// <summary>
        /// Gets the grace term days.
        /// </summary>
        /// <value>The grace term days.</value>
        public int GraceTermDays { get { return _graceTermDays; } }

        /// <summary>
        /// Gets the computer's name.
        /// </summary>
        /// <value>The computer's name.</value>
        public string ComputerName { get { return _computerName; } }

        /// <summary>
        /// Gets the installation token.
        /// </summary>
        /// <value>The installation token.</value>
        public string InstallationToken { get { return _installationToken; } }

        /// <summary>
        /// Gets the machine id.
        /// </summary>
        /// <value>The machine id.</value>
        public string MachineId { get { return _machineId; } }

        /// <summary>
        /// Gets a value indicating whether staging or production environment is in use.
        /// </summary>
        /// <value>True if staging environment is in use.</value>
        public bool Staging { get { return _staging; } }

        /// <summary>
        /// Gets a value indicating whether Premium module trial has been used.
        /// </summary>
        /// <value>True if trial has been used, false otherwise.</value>
        public bool PremiumTrialUsed { get { return _trialUsed; } }

        /// <summary>
        /// Gets the transaction source of the transaction that caused the current license state.
        /// </summary>
        /// <value>The transaction source.</value>
        public string TransactionSource { get { return _transactionSource; } }

        /// <inheritdoc />
        public string Key { get { return _licenseController.Key; } }

        /// <inheritdoc />
        public string ProductFriendlyName { get { return _licenseController.ProductFriendlyName; } }

        /// <inheritdoc />
        public bool AutoRenewFailed
        {
            get
            {
                // Auto-renew counts as failed only when the premium module is in grace and its
                // expiration is already in the past. A null expiration compares false, so the
                // result is false.
                return LicenseStatePremium == _LicenseStateEnum.LicenseGrace && (PremiumExpirationDate < DateTime.UtcNow);
            }
        }

        /// <inheritdoc />
        public bool MyAccountUpgradeAvailable { get { return UpgradeLink.Contains("my.account.example") || UpgradeLink.Contains("myaccount-stage.account.example"); } }

        /// <inheritdoc />
        public string UpgradeLink { get { return _licenseController.UpgradeLink; } }

        /// <inheritdoc />
        public string AdditionalSeatsLink { get { return _licenseController.AdditionalSeatsLink; } }

        /// <inheritdoc />
        public string RenewLink { get { return _licenseController.RenewLink; } }

        /// <inheritdoc />
        public string ManageAccountLink { get { return _licenseController.ManageAccountLink; } }

        /// <inheritdoc />
        public string ManageSubscriptionLink { get { return _licenseController.ManageSubscriptionLink; } }

        /// <inheritdoc />
        public ModuleData PremiumModule { get { return _premiumModule; } }

        /// <inheritdoc />
        public ModuleData PrivacyModule { get { return _privacyModule; } }

        /// <inheritdoc />
        public _LicenseStateEnum LicenseStatePremium { get { return _licenseStatePremium; } }

        /// <inheritdoc />
        public _LicenseStateEnum LicenseStatePrivacy { get { return _licenseStatePrivacy; } }

        /// <inheritdoc />
        public bool HasPremiumFeatures
        {
            get
            {
                // Grace still grants premium features. This differs from HasVPNFeatures, which
                // excludes grace.
                return LicenseStatePremium switch
                {
                    _LicenseStateEnum.Trial or _LicenseStateEnum.Licensed or _LicenseStateEnum.LicenseGrace => true,
                    _ => false,
                };
            }
        }

        /// <inheritdoc />
        public bool HasVPNFeatures
        {
            get
            {
                // Unlike premium, LicenseGrace does not count here; only Trial and Licensed enable
                // VPN features.
                return LicenseStatePrivacy == _LicenseStateEnum.Trial || LicenseStatePrivacy == _LicenseStateEnum.Licensed;
            }
        }

        /// <inheritdoc />
        public FreeVpnStatus FreeVpnStatus
        {
            get { return ConvertFreeStatusString(_privacyModule?.Properties?.FreeStatus); }
        }

        /// <inheritdoc/>
        public bool PremiumTrialAvailable { get { return _premiumModule.Properties.TrialStatus == TRIAL_STATUS_AVAILABLE; } }

        /// <inheritdoc/>
        public bool CanStopPremiumTrial { get { return _premiumModule.Properties.TrialStopAllowed; } }

        /// <inheritdoc />
        public DateTime? PremiumTrialExpirationDate
        {
            get
            {
                return DateTimeUtils.GetDateTimeFromUTCString(_premiumModule.Properties.TrialEndDate);
            }
        }

        /// <inheritdoc />
        public DateTime? PremiumExpirationDate
        {
            get
            {
                // The premium expiration date is only exposed for Licensed, LicenseExpired and
                // LicenseGrace. For Trial, Free or Unknown it is null, even if a date was
                // received.
                return LicenseStatePremium is _LicenseStateEnum.Licensed or _LicenseStateEnum.LicenseExpired or _LicenseStateEnum.LicenseGrace ? _premiumExpirationDate : null;
            }
        }

        /// <inheritdoc />
        public DateTime? PrivacyExpirationDate
        {
            get
            {
                return DateTimeUtils.GetDateTimeFromUTCString(PrivacyModule.Properties.ExpirationDate);
            }
        }

        /// <inheritdoc />
        public bool IsPremiumTrial
        { get { return LicenseStatePremium == _LicenseStateEnum.Trial && LicenseStatePrivacy != _LicenseStateEnum.Trial; } }

        /// <inheritdoc />
        public bool IsPlusTrial
        { get { return LicenseStatePremium == _LicenseStateEnum.Trial && LicenseStatePrivacy == _LicenseStateEnum.Trial; } }

        /// <inheritdoc />
        public bool IsPlusTrialExpired
        { get { return LicenseStatePremium == _LicenseStateEnum.TrialExpired && LicenseStatePrivacy == _LicenseStateEnum.TrialExpired; } }

        /// <inheritdoc />
        public bool IsVpnOnly
        { get { return LicenseStatePremium == _LicenseStateEnum.Free && LicenseStatePrivacy == _LicenseStateEnum.Licensed; } }

        /// <inheritdoc />
        public bool IsPremiumOnly
        { get { return LicenseStatePremium == _LicenseStateEnum.Licensed && LicenseStatePrivacy != _LicenseStateEnum.Licensed; } }

        /// <inheritdoc/>
        public bool HasIdentityFeatures
        {
            get
            {
                var idtpStatus = IdentityStatus;
                // Only Enrolled and Activated grant identity features. Pending and Cancelled do
                // not.
                return idtpStatus == IdtpStatus.Enrolled || idtpStatus == IdtpStatus.Activated;
            }
        }

        /// <inheritdoc/>
        public IdtpStatus IdentityStatus
        {
            get
            {
                // Matching is exact and case-sensitive; any other value, including null, is
                // Invalid.
                return IdentityStatusCode switch
                {
                    /* This is the 'idtp_status' as reported by the license returned from the license system. */
                    IDTP_STATUS_ENROLLED => IdtpStatus.Enrolled,
                    IDTP_STATUS_ACTIVATED => IdtpStatus.Activated,
                    IDTP_STATUS_PENDING => IdtpStatus.Pending,
                    IDTP_STATUS_CANCELLED => IdtpStatus.Cancelled,
                    _ => IdtpStatus.Invalid,
                };
            }
        }

        /// <inheritdoc />
        public string IdentityStatusCode { get { return _licenseController.IdtpStatus; } }

        /// <inheritdoc />
        public PdrStatus PdrStatus
        {
            get
            {
                // The raw status is trimmed and lowercased before matching, and a null status maps
                // to Invalid. IdentityStatus, by contrast, matches exactly.
                return _licenseController.PdrStatus?.Trim().ToLowerInvariant() switch
                {
                    PDR_ACTIVATED => PdrStatus.Activated,
                    PDR_NOT_ACTIVATED => PdrStatus.NotActivated,
                    PDR_PENDING => PdrStatus.Pending,
                    PDR_CANCELLED => PdrStatus.Cancelled,
                    _ => PdrStatus.Invalid
                };
            }
        }

        /// <inheritdoc />
        public bool IsAuthorized
        {
            get
            {
                lock (_stateLock)
                {
                    var model = _settings.GetModel<ApplicationSettings>();
                    return model.IsAuthorized;
                }
            }
            set
            {
                lock (_stateLock)
                {
                    // The compare and the write share one lock so that two setters cannot both see
                    // a difference and both persist. The nested getter re-enters the same Monitor,
                    // which is allowed.
                    if (IsAuthorized == value)
                    {
                        // No changes
                        return;
                    }
                    _settings.AddOrUpdate<ApplicationSettings>((m) => m.IsAuthorized = value);
                }
                // The event is raised outside the lock so that handlers never run while _stateLock
                // is held. That keeps them from blocking or deadlocking other state readers.
                IsAuthorizedChanged?.Invoke(value);
            }
        }

        /// <inheritdoc />
        public bool IsUnauthorizing
        {
            get
            {
                lock (_stateLock)
                {
                    return _isUnauthorizing;
                }
            }
            private set
            {
                lock (_stateLock)
                {
                    if (IsUnauthorizing == value)
                    {
                        // No changes
                        return;
                    }
                    _isUnauthorizing = value;
                }
                // Raised outside the lock, only when the value actually changed.
                IsUnauthorizingChanged?.Invoke(value);
            }
        }

        /// <inheritdoc />
        public bool IsDeactivating
        {
            get
            {
                lock (_stateLock)
                {
                    return _isDeactivating;
                }
            }
            private set
            {
                lock (_stateLock)
                {
                    if (IsDeactivating == value)
                    {
                        // No changes
                        return;
                    }
                    _isDeactivating = value;
                }
                // Raised outside the lock, only when the value actually changed.
                IsDeactivatingChanged?.Invoke(value);
            }
        }

        /// <inheritdoc />
        public bool IsDeactivatingTrial
        {
            get
            {
                lock (_stateLock)
                {
                    return _isDeactivatingTrial;
                }
            }
            private set
            {
                lock (_stateLock)
                {
                    if (IsDeactivatingTrial == value)
                    {
                        // No changes
                        return;
                    }
                    _isDeactivatingTrial = value;
                }
                // Raised outside the lock, only when the value actually changed.
                IsDeactivatingTrialChanged?.Invoke(value);
            }
        }

        /// <inheritdoc />
        public bool IsMainModuleLicensed
        {
            get
            {
                // True if either module is Licensed or in grace. Trial states do not count.
                return LicenseStatePremium == _LicenseStateEnum.Licensed || LicenseStatePremium == _LicenseStateEnum.LicenseGrace ||
                       LicenseStatePrivacy == _LicenseStateEnum.Licensed || LicenseStatePrivacy == _LicenseStateEnum.LicenseGrace;
            }
        }

        /// <inheritdoc />
        public int MainModulePurchasedSeats { get { return (IsPremiumModuleLicensed || IsPlusTrial) ? EntitlementVolumePurchased : IsPrivacyModuleLicensed ? PrivacyModule.Properties.EntitlementVolumePurchased : 0; } }

        /// <inheritdoc />
        public int MainModuleUsedSeats { get { return (IsPremiumModuleLicensed || IsPlusTrial) ? EntitlementVolumeUsed : IsPrivacyModuleLicensed ? PrivacyModule.Properties.EntitlementVolumeUsed : 0; } }

        /// <inheritdoc />
        public int MainModuleAvailableSeats { get { return (IsPremiumModuleLicensed || IsPlusTrial) ? EntitlementVolumeAvailable : IsPrivacyModuleLicensed ? PrivacyModule.Properties.EntitlementVolumeAvailable : 0; } }

        /// <summary>
        /// Gets a value indicating whether premium module is licensed.
        /// </summary>
        /// <value>True if Licensed, false otherwise.</value>
        private bool IsPremiumModuleLicensed
        {
            get
            {
                return LicenseStatePremium == _LicenseStateEnum.Licensed || LicenseStatePremium == _LicenseStateEnum.LicenseGrace;
            }
        }

        /// <summary>
        /// Gets a value indicating whether privacy module is licensed.
        /// </summary>
        /// <value>True if Privacy is Licensed, false otherwise.</value>
        private bool IsPrivacyModuleLicensed
        {
            get
            {
                return LicenseStatePrivacy == _LicenseStateEnum.Licensed || LicenseStatePrivacy == _LicenseStateEnum.LicenseGrace;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseService"/> class.
        /// </summary>
        /// <param name="valreTec">The SOLSALIX service.</param>
        /// <param name="loggerFactory">The logger factory.</param>
        /// <param name="unsubscriptionService">The unsubscription service.</param>
        /// <param name="cymeTro">The MB settings.</param>
        /// <param name="osFacilities">The os facilities.</param>
        public LicenseService(IValreTec valreTec,
                              ILoggerFactory loggerFactory,
                              IUnsubscriptionService unsubscriptionService,
                              ICymeTro cymeTro,
                              IOSFacilities osFacilities)
        {
            // This handler runs on every service context creation, including restarts. Each time
            // it re-resolves the controller and settings, and runs Init again.
            valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
            _logger = loggerFactory.CreateLogger<LicenseService>();
            _osFacilities = osFacilities;

            _licenseCheckWorker = new BackgroundWorker();
            _licenseCheckWorker.DoWork += DoCheck;

            // The registration key must stay unique among services. The callback detaches every
            // subscriber from the events listed there.
            unsubscriptionService.RegisterForUnsubscription("LicenseService", UnsubscribeViewModels);
        }

        /// <summary>
        /// Gets the backend API version from the license controller.
        /// </summary>
        /// <returns>The backend API version.</returns>
        public _BackendAPIVersion GetBackendAPIVersion()
        {
            return _licenseController.GetBackendAPIVersion();
        }

        /// <summary>
        /// Called when ipc server starts AND each time it dies and restarts later.
        /// </summary>
        /// <param name="resolverContext">The resolver context.</param>
        /// <param name="controllerId">The controller identifier.</param>
        private void OnNewServiceContextCreated(DryIoc.IResolverContext resolverContext, _ControllerId controllerId)
        {
            // Contexts for other controllers are ignored, so only the license controller triggers
            // re-initialisation.
            if (controllerId != _ControllerId.kLicense)
            {
                // Do nothing
                return;
            }

            _licenseController = resolverContext.Resolve<ILicenseControllerX>();
            //_setting being used in the UI Client for storing local required data for the Shell.
            _settings = resolverContext.Resolve<ICymeTro>();
            Init();

            _logger.Info($"LicenseService initialized.");
        }

        /// <summary>
        /// Unsubscribe all view models from all events to prevent memory leaks when view models are destroyed.
        /// </summary>
        private void UnsubscribeViewModels()
        {
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(AccountOwnerDataChanged, (del) => { AccountOwnerDataChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(InstallationTokenChanged, (del) => { InstallationTokenChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(EntitlementTermTypeChanged, (del) => { EntitlementTermTypeChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(EntitlementStatusChanged, (del) => { EntitlementStatusChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(EntitlementProductsCodeChanged, (del) => { EntitlementProductsCodeChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(LicenseStatePremiumChanged, (del) => { LicenseStatePremiumChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(LicenseStatePremiumChanging, (del) => { LicenseStatePremiumChanging -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(LicenseStatePrivacyChanged, (del) => { LicenseStatePrivacyChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(PremiumExpirationDateChanged, (del) => { PremiumExpirationDateChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(VPNExpirationDateChanged, (del) => { VPNExpirationDateChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(EntitlementStartDateChanged, (del) => { EntitlementStartDateChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(EntitlementEndDateChanged, (del) => { EntitlementEndDateChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(AutoRenewChanged, (del) => { AutoRenewChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(EnhancedAutoRenewChanged, (del) => { EnhancedAutoRenewChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(PremiumTrialAvailableChanged, (del) => { PremiumTrialAvailableChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(PremiumTrialUsedChanged, (del) => { PremiumTrialUsedChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(MachineIdChanged, (del) => { MachineIdChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(EntitlementVolumeUsedChanged, (del) => { EntitlementVolumeUsedChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(EntitlementVolumePurchasedChanged, (del) => { EntitlementVolumePurchasedChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(EntitlementVolumeAvailableChanged, (del) => { EntitlementVolumeAvailableChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(StagingChanged, (del) => { StagingChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(GraceTermDaysChanged, (del) => { GraceTermDaysChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ComputerNameChanged, (del) => { ComputerNameChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(HasPremiumFeaturesChanged, (del) => { HasPremiumFeaturesChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(HasVPNFeaturesChanged, (del) => { HasVPNFeaturesChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(FreeVpnStatusChanged, (del) => { FreeVpnStatusChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ConfigUpdated, (del) => { ConfigUpdated -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(LicenseCheckCompleted, (del) => { LicenseCheckCompleted -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(NewActivationResponse, (del) => { NewActivationResponse -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(StartTrialResponse, (del) => { StartTrialResponse -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(EndTrialResponse, (del) => { EndTrialResponse -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(MBCodeGenerationResponse, (del) => { MBCodeGenerationResponse -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(EntitlementSubscriptionIdChanged, (del) => { EntitlementSubscriptionIdChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(TransactionSourceChanged, (del) => { TransactionSourceChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ModuleStateChanged, (del) => { ModuleStateChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(IsAuthorizedChanged, (del) => { IsAuthorizedChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(IsUnauthorizingChanged, (del) => { IsUnauthorizingChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(IsDeactivatingChanged, (del) => { IsDeactivatingChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(IsDeactivatingTrialChanged, (del) => { IsDeactivatingTrialChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ManageAccountLinkChanged, (del) => { ManageAccountLinkChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ManageSubscriptionLinkChanged, (del) => { ManageSubscriptionLinkChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(UserIdChanged, (del) => { UserIdChanged -= del; });
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(SessionTokenStatusChanged, (del) => { SessionTokenStatusChanged -= del; });
        }

        /// <summary>
        /// Gets account owner's FirstName, LastName and MaskedEmail from license controller as AccountOwnerData.
        /// </summary>
        /// <returns>AccountOwnerData object. Strings may be empty if unavailable.</returns>
        private AccountOwnerData GetAccountOwnerData()
        {
            try
            {
                _licenseController.GetAcctOwnerUserData(out string firstName, out string lastName, out string maskedEmail);
                return new AccountOwnerData
                {
                    FirstName = firstName ?? string.Empty,
                    LastName = lastName ?? string.Empty,
                    MaskedEmail = maskedEmail ?? string.Empty
                };
            }
            catch (Exception err)
            {
                _logger.Warning(err, "Failure on GetAcctOwnerUserData()");
                return new AccountOwnerData
                {
                    FirstName = string.Empty,
                    LastName = string.Empty,
                    MaskedEmail = string.Empty
                };
            }
        }

        /// <summary>
        /// Called when license config is changed.
        /// </summary>
        /// <param name="option">The option.</param>
        /// <param name="value">The value.</param>
        private void OnLicenseConfigChanged(_LicenseConfigOptionName option, object value)
        {
            switch (option)
            {
                // CurrentInstallationUser
                case _LicenseConfigOptionName.kAcctOwnerFirstName:
                case _LicenseConfigOptionName.kAcctOwnerLastName:
                case _LicenseConfigOptionName.kAcctOwnerMaskedEmail:
                case _LicenseConfigOptionName.kAcctOwnerGigyaId:
                    // Any one of the owner fields triggers a fresh read of all of them, so the
                    // event always carries a consistent set.
                    _accountOwnerData = GetAccountOwnerData();
                    AccountOwnerDataChanged?.Invoke(AccountOwnerData);
                    break;
                case _LicenseConfigOptionName.kCheckLicenseCallCompleted:
                    LicenseCheckCompleted?.Invoke();
                    break;
                case _LicenseConfigOptionName.kInstallationToken:
                    _installationToken = value.ToString();
                    InstallationTokenChanged?.Invoke(_installationToken);
                    break;
                case _LicenseConfigOptionName.kEntitlementTermType:
                    _entitlementTermType = value.ToString();
                    EntitlementTermTypeChanged?.Invoke(_entitlementTermType);
                    break;
                case _LicenseConfigOptionName.kEntitlementStatus:
                    _entitlementStatus = value.ToString();
                    EntitlementStatusChanged?.Invoke(_entitlementStatus);
                    break;
                case _LicenseConfigOptionName.kEntitlementProductsCode:
                    _entitlementProductsCode = value.ToString();
                    EntitlementProductsCodeChanged?.Invoke(_entitlementProductsCode);
                    break;
                case _LicenseConfigOptionName.kEntitlementEndDate:
                    var newEntitlementEndDate = DateTimeUtils.GetDateTimeFromUTCString(value.ToString());
                    // The event fires only on an actual change. Null replacing a date counts as a
                    // change.
                    if (_entitlementEndDate != newEntitlementEndDate)
                    {
                        _entitlementEndDate = newEntitlementEndDate;
                        EntitlementEndDateChanged?.Invoke(_entitlementEndDate);
                    }

                    break;
                case _LicenseConfigOptionName.kPremiumExpirationDate:
                    // The premium module is refreshed alongside the raw date so that readers of
                    // PremiumModule see matching data.
                    _premiumModule = GetModuleData(_LicenseModule.kPremium);
                    _premiumExpirationDate = DateTimeUtils.GetDateTimeFromUTCString(value.ToString());
                    PremiumExpirationDateChanged?.Invoke(_premiumExpirationDate);
                    break;
                case _LicenseConfigOptionName.kEntitlementStartDate:
                    var newEntitlementStartDate = DateTimeUtils.GetDateTimeFromUTCString(value.ToString());

                    // A null or unparsable start date is ignored, so the previous start date is
                    // kept. This lets the event pass a non-null value.
                    if (newEntitlementStartDate != null && (_entitlementStartDate != newEntitlementStartDate))
                    {
                        _entitlementStartDate = newEntitlementStartDate;

                        EntitlementStartDateChanged?.Invoke(_entitlementStartDate.Value);
                    }

                    break;
                case _LicenseConfigOptionName.kEntitlementAutoRenew:
                    _entitlementAutoRenewString = value.ToString();
                    // "failed" still counts as auto-renew being on, so only values other than
                    // "yes" and "failed", compared without case, turn it off.
                    var newEntitlementAutoRenew = _entitlementAutoRenewString.Equals(YES, StringComparison.OrdinalIgnoreCase) || _entitlementAutoRenewString.Equals(FAILED, StringComparison.OrdinalIgnoreCase);

                    if (newEntitlementAutoRenew != _entitlementAutoRenew)
                    {
                        _entitlementAutoRenew = newEntitlementAutoRenew;
                        AutoRenewChanged?.Invoke(newEntitlementAutoRenew);
                    }

                    break;
                case _LicenseConfigOptionName.kEntitlementEnhancedAutoRenew:
                    _entitlementEnhancedAutoRenewString = value.ToString();
                    // Only an exact "failed", ignoring case, sets the flag. Any other string
                    // clears it.
                    var newEnhancedAutoRenewFailed = _entitlementEnhancedAutoRenewString.Equals(FAILED, StringComparison.OrdinalIgnoreCase);

                    if (_entitlementEnhancedAutoRenewFailed != newEnhancedAutoRenewFailed)
                    {
                        _entitlementEnhancedAutoRenewFailed = newEnhancedAutoRenewFailed;
                        EnhancedAutoRenewChanged?.Invoke(newEnhancedAutoRenewFailed);
                    }

                    break;
                case _LicenseConfigOptionName.kTrialStatus:
                    _premiumModule = GetModuleData(_LicenseModule.kPremium);
                    // The premium module is refreshed first so that PremiumTrialExpirationDate,
                    // raised below, reads the new trial data.
                    var available = value.ToString() == TRIAL_STATUS_AVAILABLE;

                    PremiumTrialAvailableChanged?.Invoke(available);

                    // Fire the expire date change event if the trial status comes back in
                    // Necessary due to a potential race condition
                    PremiumTrialExpirationDateChanged?.Invoke(PremiumTrialExpirationDate);

                    break;
                case _LicenseConfigOptionName.kTrialUsed:
                    // The controller reports a COM-style boolean, where true is -1. Any other
                    // value, including 1, means the trial was not used.
                    _trialUsed = Convert.ToInt16(value) == -1;

                    PremiumTrialUsedChanged?.Invoke(_trialUsed);

                    break;
                case _LicenseConfigOptionName.kMachineId:
                    _machineId = value.ToString();
                    MachineIdChanged?.Invoke(_machineId);
                    break;
                case _LicenseConfigOptionName.kEntitlementVolumeUsed:
                    _entitlementVolumeUsed = (int)value;
                    EntitlementVolumeUsedChanged?.Invoke(_entitlementVolumeUsed);
                    break;
                case _LicenseConfigOptionName.kEntitlementVolumeInitial:
                    _entitlementVolumePurchased = (int)value;
                    EntitlementVolumePurchasedChanged?.Invoke(_entitlementVolumePurchased);
                    break;
                case _LicenseConfigOptionName.kEntitlementVolumePurchased:
                    _entitlementVolumeAvailable = (int)value;
                    EntitlementVolumeAvailableChanged?.Invoke(_entitlementVolumeAvailable);
                    break;
                case _LicenseConfigOptionName.kEntitlementSubscriptionId:
                    _entitlementSubscriptionId = Convert.ToString(value);
                    EntitlementSubscriptionIdChanged?.Invoke(_entitlementSubscriptionId);
                    break;
                case _LicenseConfigOptionName.kStaging:
                    _staging = value.ToString() == YES;
                    StagingChanged?.Invoke(_staging);
                    break;
                case _LicenseConfigOptionName.kEntitlementGraceTermDays:
                    _graceTermDays = (int)value;
                    GraceTermDaysChanged?.Invoke(_graceTermDays);
                    break;
                case _LicenseConfigOptionName.kComputerName:
                    _computerName = value.ToString();
                    ComputerNameChanged?.Invoke(_computerName);
                    break;
                case _LicenseConfigOptionName.kTransactionSource:
                    _transactionSource = value.ToString();
                    TransactionSourceChanged?.Invoke(_transactionSource);
                    break;
                case _LicenseConfigOptionName.kTrialEndDate:
                    // The module must be re-read before raising, because
                    // PremiumTrialExpirationDate is derived from _premiumModule.
                    _premiumModule = GetModuleData(_LicenseModule.kPremium);
                    PremiumTrialExpirationDateChanged?.Invoke(PremiumTrialExpirationDate);
                    break;
                case _LicenseConfigOptionName.kLicenseState:
                    UpdateAllModulesStates();
                    break;
                case _LicenseConfigOptionName.kLicenseState2:
                    UpdateAllModulesStates();
                    break;
                case _LicenseConfigOptionName.kLicenseState3:
                    UpdatePrivacyModuleStates();
                    break;
                case _LicenseConfigOptionName.kUserEmail:
                    var email = value?.ToString();
                    // A non-empty user email means signed in; a null or empty one means signed
                    // out. The setter only raises the event on a real change.
                    IsAuthorized = !string.IsNullOrEmpty(email);
                    break;
                case _LicenseConfigOptionName.kManageAccountLink:
                    ManageAccountLinkChanged?.Invoke(value?.ToString());
                    break;
                case _LicenseConfigOptionName.kManageSubscriptionLink:
                    ManageSubscriptionLinkChanged?.Invoke(value?.ToString());
                    break;
                case _LicenseConfigOptionName.kSF_AccountId:
                    var accountId = value?.ToString();
                    // The event is raised only when the account id actually differs. Null is a
                    // valid value.
                    if (_userId != accountId)
                    {
                        _userId = accountId;
                        UserIdChanged?.Invoke(_userId);
                    }

                    break;
                case _LicenseConfigOptionName.kSessionTokenStatus:
                    var tokenStatus = value?.ToString();
                    if (_sessionTokenStatus != tokenStatus)
                    {
                        _sessionTokenStatus = tokenStatus;
                        SessionTokenStatusChanged?.Invoke(_sessionTokenStatus);
                    }

                    break;
                // Intentionally ignored to keep operation deterministic and only rely on kLicenseState3
                // to determine the state of the VPN module
                case _LicenseConfigOptionName.kLicenseState1:
                // Intentionally ignored to reduce frequency of event
                case _LicenseConfigOptionName.kManualNotificationTime:
                // Consistently unused
                case _LicenseConfigOptionName.kType1NotificationTime:
                // Consistently unused
                case _LicenseConfigOptionName.kType2NotificationTime:
                // Supposedly device ID that we don't seem to use
                case _LicenseConfigOptionName.kIpsDeviceId:
                // Intentionally ignored to reduce frequency of event
                case _LicenseConfigOptionName.kLottoEntrants:
                // Consistently unused
                case _LicenseConfigOptionName.kLottoRecords:
                // Consistently unused
                case _LicenseConfigOptionName.kLottoExpiration:
                // kBackendAPIVersion option is deprecated.
                // Use GetBackendAPIVersion() to query the version instead.
                case _LicenseConfigOptionName.kBackendAPIVersion:
                // Sent when Install server and Iris is in different Org
                case _LicenseConfigOptionName.kIsMultiOrgTenancy:
                // Encoded userId. Intentionally ignored to decrease frequcency of event
                case _LicenseConfigOptionName.kSF_OwnerId:
                // Intentionally ignored to decrease frequcency of event
                case _LicenseConfigOptionName.kSessionToken:
                // Encoded OrgId. May have multiple orgId's down the linkage tree. Intentionally ignored.
                case _LicenseConfigOptionName.kSF_OrganizationId:
                // Intentionally ignored
                case _LicenseConfigOptionName.kInstallationId:
                case _LicenseConfigOptionName.kIpsligLogs:
                // kEntitlementFeatures is ignored since newer RCP's code does not send this event.
                case _LicenseConfigOptionName.kEntitlementFeatures:
                // kIpsSignature is ignored since newer RCP's code does not send this event.
                // Some client might misuse IPS-signature as device ID for IPS.
                case _LicenseConfigOptionName.kIpsSignature:
                // kPrivacyExpirationDate not used.
                case _LicenseConfigOptionName.kPrivacyExpirationDate:
                    break;
            }

            // Raised after every option, including ignored and unknown ones, so listeners get a
            // notification for each controller update.
            ConfigUpdated?.Invoke();
        }

        /// <summary>
        /// Updates the current state of all modules.
        /// </summary>
        private void UpdateAllModulesStates()
        {
            var oldLicenseStatePremium = _licenseStatePremium;
            var oldLicenseStatePrivacy = _licenseStatePrivacy;

            // FreeVpnStatus is computed from _privacyModule, so it has to be read before
            // _privacyModule is replaced below. If it were read afterwards, old and new would
            // always match and FreeVpnStatusChanged would never fire.
            var oldPrivacyFreeStatus = FreeVpnStatus; // Ensure this is calculated BEFORE GetModuleData()

            _premiumModule = GetModuleData(_LicenseModule.kPremium);
            _licenseStatePremium = ConvertLicenseStateString(_premiumModule.Properties.LicenseState);

            _privacyModule = GetModuleData(_LicenseModule.kPrivacy);
            _licenseStatePrivacy = ConvertLicenseStateString(_privacyModule.Properties.LicenseState);

            // The grace days are refreshed here without raising GraceTermDaysChanged; that event
            // only comes from the kEntitlementGraceTermDays option.
            _graceTermDays = _licenseController.GraceTermDays;

            if (_licenseStatePremium != oldLicenseStatePremium)
            {
                // Changing is raised before Changed so that handlers can still see the previous
                // state as an argument before the new one is announced. HasPremiumFeaturesChanged
                // fires on any premium state change, even when the resulting bool stays the same,
                // for example Licensed to LicenseGrace.
                LicenseStatePremiumChanging?.Invoke(oldLicenseStatePremium, _licenseStatePremium);
                LicenseStatePremiumChanged?.Invoke(_licenseStatePremium);
                HasPremiumFeaturesChanged?.Invoke(HasPremiumFeatures);

                //Save the time something change (It will be used for trigger notifications)
                _settings.AddOrUpdate<ApplicationSettings>((s) => s.PremiumLicenseStateDateTime = DateTime.UtcNow);

                // When the state of premium module change, It will trigger tray notifications.
                _settings.AddOrUpdate<IrisSettings>((s) => s.NextTrayNotificationDisplayTime = DateTime.UtcNow.AddHours(24));
            }

            if (_licenseStatePrivacy != oldLicenseStatePrivacy)
            {
                LicenseStatePrivacyChanged?.Invoke(_licenseStatePrivacy);
                HasVPNFeaturesChanged?.Invoke(HasVPNFeatures);
            }

            if (FreeVpnStatus != oldPrivacyFreeStatus)
            {
                FreeVpnStatusChanged?.Invoke(FreeVpnStatus);
            }

            // Raised on every module refresh, whether or not the date changed.
            VPNExpirationDateChanged?.Invoke(PrivacyExpirationDate);

            // Partner data is re-read on every full refresh. If the config JSON cannot be parsed,
            // both partner fields become null.
            _partnerProperties = GetPartnerNodeData();

            // Raised last, after all fields and per-field events are updated. The deactivation
            // wait depends on it seeing final states.
            ModuleStateChanged?.Invoke();
        }

        /// <summary>
        /// Updates the current state of all privacy modules.
        /// </summary>
        private void UpdatePrivacyModuleStates()
        {
            // Read before GetModuleData replaces _privacyModule, because FreeVpnStatus derives
            // from that field; reading it later would hide every change.
            var oldPrivacyFreeStatus = FreeVpnStatus; // Ensure this is calculated BEFORE GetModuleData()

            _privacyModule = GetModuleData(_LicenseModule.kPrivacy);

            // Only the privacy module is refreshed here, so premium state and grace days stay as
            // they were.
            var oldLicenseStatePrivacy = _licenseStatePrivacy;
            _licenseStatePrivacy = ConvertLicenseStateString(_privacyModule.Properties.LicenseState);

            if (_licenseStatePrivacy != oldLicenseStatePrivacy)
            {
                LicenseStatePrivacyChanged?.Invoke(_licenseStatePrivacy);
                HasVPNFeaturesChanged?.Invoke(HasVPNFeatures);
            }

            if (FreeVpnStatus != oldPrivacyFreeStatus)
            {
                FreeVpnStatusChanged?.Invoke(FreeVpnStatus);
            }

            // Raised unconditionally on each privacy refresh.
            VPNExpirationDateChanged?.Invoke(PrivacyExpirationDate);

            ModuleStateChanged?.Invoke();
        }

        /// <summary>
        /// Saves the time when the subscription is activated in the config.
        /// Either activation via license key or via trial.
        /// </summary>
        private void SaveActivationTimeToConfig()
        {
            var appSettings = _settings.GetModel<ApplicationSettings>();
            // An empty string stored here clears any earlier deactivation time.
            string deactivationTimeString = "";

            //When the subscription is activated we want to wait for at least 30 days before deactivate.
            if (!string.IsNullOrEmpty(appSettings.DeactivationDateTime) && DateTime.TryParse(appSettings.DeactivationDateTime, out var deactivationDateTime)
                && deactivationDateTime.AddDays(30) > System.DateTime.UtcNow)
            {
                //keeping the deactivation time.
                deactivationTimeString = deactivationDateTime.ToString();
            }

            _settings.AddOrUpdate<ApplicationSettings>((m) =>
            {
                m.DeactivationDateTime = deactivationTimeString;
                // The activation time is written in the same update as the deactivation time, so
                // the two fields change together.
                m.ActivationDateTime = System.DateTime.UtcNow.ToString();
            });
        }

        /// <summary>
        /// Gets the partner id and partner name from the license controller.
        /// </summary>
        /// <returns>The PartnerId/PartnerName. Returns string.empty if not found.</returns>
        private PartnerProperties GetPartnerNodeData(Models.LicenseConfigData licenseConfigData = null)
        {
            if (licenseConfigData == null)
            {
                licenseConfigData = GetLicenseConfigData();
            }

            // With null config data, both PartnerId and PartnerName are null rather than empty
            // strings.
            return new PartnerProperties
            {
                PartnerId = licenseConfigData?.PartnerId,
                PartnerName = licenseConfigData?.PartnerName
            };
        }

        /// <summary>
        /// Gets License Config Data with onlu one native call. filtering json objects happened at Client level.
        /// </summary>
        /// <returns>LicenseConfigData object.</returns>
        private Models.LicenseConfigData GetLicenseConfigData()
        {
            string configString = _licenseController.GetLicenseConfigData();
            Models.LicenseConfigData licenseConfigData = null;

            try
            {
                // A deserialize failure is logged and yields null. Callers must handle a null
                // result.
                licenseConfigData = JsonSerializer.Deserialize(configString, LicenseJsonContext.Default.LicenseConfigData);
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Failed to deserialize LicenseConfigData");
            }

            return licenseConfigData;
        }

        /// <summary>
        /// Converts the license state string to an enum.
        /// </summary>
        /// <param name="licenseState">State of the license.</param>
        /// <returns>The License state enum.</returns>
        private _LicenseStateEnum ConvertLicenseStateString(string licenseState)
        {
            // Matching is exact and case-sensitive. Any other string, including the "unknown"
            // default and null, maps to Unknown.
            switch (licenseState)
            {
                case "free":
                    return _LicenseStateEnum.Free;
                case "licensed":
                    return _LicenseStateEnum.Licensed;
                case "licenseExpired":
                    return _LicenseStateEnum.LicenseExpired;
                case "licenseDisabled":
                    return _LicenseStateEnum.LicenseDisabled;
                case "trial":
                    return _LicenseStateEnum.Trial;
                case "trialExpired":
                    return _LicenseStateEnum.TrialExpired;
                case "licenseGrace":
                    return _LicenseStateEnum.LicenseGrace;
                default:
                    return _LicenseStateEnum.Unknown;
            }
        }

        /// <summary>
        /// Convert the freeStatus string to a type-safe value
        /// </summary>
        /// <param name="freeStatus">The free status string.</param>
        /// <returns>The free VPN status.</returns>
        private static FreeVpnStatus ConvertFreeStatusString(string freeStatus)
        {
            // A null or unrecognised status is treated as Unavailable, the same as an explicit
            // "unavailable".
            return freeStatus switch
            {
                "available" => PelvaZo.Core.FreeVpnStatus.Available,
                "signInRequired" => PelvaZo.Core.FreeVpnStatus.SignInRequired,
                "unavailable" => PelvaZo.Core.FreeVpnStatus.Unavailable,
                _ => PelvaZo.Core.FreeVpnStatus.Unavailable,
            };
        }

        /// <summary>
        /// Gets default module data properties.
        /// </summary>
        /// <returns>Default value of module data properties.</returns>
        private ModuleDataProperties GetDefaultModuleDataProperties()
        {
            // These defaults make the module read as Unknown with no trial available, and all
            // counts are zero.
            return new ModuleDataProperties
            {
                LicenseState = "unknown",
                EntitlementStartDate = string.Empty,
                EntitlementEndDate = string.Empty,
                EntitlementAutoRenew = string.Empty,
                EntitlementFeatures = string.Empty,
                EntitlementGraceTermDays = 0,
                EntitlementProductsCode = string.Empty,
                EntitlementProductsName = string.Empty,
                EntitlementProductsCustomerType = string.Empty,
                EntitlementTermLength = 0,
                EntitlementTermType = string.Empty,
                EntitlementVolumePurchased = 0,
                EntitlementVolumeUsed = 0,
                EntitlementVolumeAvailable = 0,
                ExpirationDate = string.Empty,
                UserCancelled = false,
                TrialStatus = "unknown",
                TrialType = string.Empty,
                TrialUsed = false,
                TrialStopAllowed = false,
                TrialStartDate = string.Empty,
                TrialEndDate = string.Empty,
                ModuleName = string.Empty
            };
        }

        /// <summary>
        /// Does the actual communication call to license controller's Check().
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DoWorkEventArgs"/> instance containing the event data.</param>
        private void DoCheck(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The controller is only assigned once the license service context is created, so
                // a check requested earlier does nothing.
                _licenseController?.Check();
            }
            catch (Exception err)
            {
                _logger.Warning(err, "Unexpected error was encountered while trying to call Check request.");
            }
        }

        /// <summary>
        /// Calculates the signature and calls license controller's Authorize with the response.
        /// This can happen if indirect Authorize is needed fromguest user after trial request.
        /// </summary>
        /// <param name="signInData">The Signin response data.</param>
        /// <returns>The <see cref="_ReturnCode"/>.</returns>
        private _ReturnCode DoAuthorize(SignInResponse signInData)
        {
            var returnCode = _ReturnCode.kUnexpectedException;
            try
            {
                string signInDataJson = JsonSerializer.Serialize(signInData, LicenseJsonContext.Default.SignInResponse);
                returnCode = _licenseController.AuthorizeV2(_LicenseAuthorizeMethod.kIndirect, signInDataJson);
                // After a successful authorize, a check is run so that state the backend changed
                // during authorization is picked up.
                if (returnCode == _ReturnCode.SDK_ERR_SUCCESS)
                {
                    //Email Verification might be set to valid during authorize. Check to refresh trial activation link state
                    _licenseController.Check();
                }
            }
            catch (Exception err)
            {
                _logger.Warning(err, "Unexpected error was encountered while trying to Authorize the user.");
                returnCode = _ReturnCode.kUnexpectedException;
            }

            return returnCode;
        }

        /// <summary>
        /// Calls the Unauthorize api and then the check method.
        /// </summary>
        private _ReturnCode DoUnauthorize()
        {
            var returnCode = _ReturnCode.kUnexpectedException;
            try
            {
                returnCode = _licenseController.Unauthorize();
                // Check only runs after a successful unauthorize. A failure returns its code
                // without refreshing.
                if (returnCode == _ReturnCode.SDK_ERR_SUCCESS)
                {
                    _licenseController.Check();
                }
            }
            catch (Exception err)
            {
                _logger.Warning(err, "Unexpected error was encountered while trying to Unauthorize the user.");
                returnCode = _ReturnCode.kUnexpectedException;
            }

            return returnCode;
        }

        /// <summary>
        /// Activates using either license key or MB code. It will send a ActivationResponseData object via NewActivationResponse event.
        /// </summary>
        /// <param name="keyOrMbCode">Either a license key or MB code depending on the method param.</param>
        /// <param name="method">Specifies whether the keyOrMbCode param is a license key or MB Code.</param>
        /// <returns>ReturnCode of the response.</returns>
        public Task<_ReturnCode> ActivateV3Async(string keyOrMbCode, _LicenseRedeemMethod method)
        {
            return Task.Run(() =>
            {
                try
                {
                    var returnCode = _licenseController.ActivateV3(keyOrMbCode, method, out string activateData);
                    ActivationProperties activationProperties = null;

                    // Module refresh and the activation timestamp happen only on success. A failed
                    // activation leaves both untouched.
                    if (returnCode == _ReturnCode.SDK_ERR_SUCCESS)
                    {
                        // Note: An update to premium legacy state is not
                        // reflected in the received entitlement information.
                        // Need to refresh the premium module states after success.
                        try
                        {
                            // A refresh failure is logged but does not change the success result
                            // reported to callers.
                            UpdateAllModulesStates();
                        }
                        catch (Exception err)
                        {
                            _logger.Warning(err, "Error refreshing module states after ActivateV3");
                        }

                        SaveActivationTimeToConfig();

                        // An empty or whitespace payload leaves ActivationProperties null. A parse
                        // failure does the same.
                        if (!string.IsNullOrWhiteSpace(activateData))
                        {
                            try
                            {
                                activationProperties = JsonSerializer.Deserialize(activateData, LicenseJsonContext.Default.ActivationProperties);
                            }
                            catch (Exception err)
                            {
                                _logger.Warning(err, "Error deserializing ActivationProperties");
                            }
                        }
                    }

                    var activationResponse = new ActivationResponseData
                    {
                        LicenseRedeemMethod = method,
                        ReturnCode = returnCode,
                        ActivationProperties = activationProperties
                    };

                    // The event is raised for every outcome, so the UI always gets a response,
                    // including failure codes.
                    NewActivationResponse?.Invoke(activationResponse);

                    return returnCode;
                }
                catch (Exception err)
                {
                    _logger.Warning(err, "Error during ActivateV3Async");
                    // On an exception the response carries kGeneralError and null
                    // ActivationProperties.
                    NewActivationResponse?.Invoke(new ActivationResponseData
                    {
                        LicenseRedeemMethod = method,
                        ReturnCode = _ReturnCode.kGeneralError
                    });

                    return _ReturnCode.kGeneralError;
                }
            });
        }

        /// <summary>
        /// Starts a trial on the license controller using StartTrialV2 and sends the return with the StartTrialResponse event.
        /// </summary>
        /// <param name="module">Specifies the module that needs to be started.</param>
        public void StartTrialV2(_LicenseModule module)
        {
            // Trial availability is read fresh from the controller, not from the cached module.
            // When the trial is unavailable, the response is raised synchronously on the caller's
            // thread; otherwise it is raised from a pool thread.
            if (GetModuleData(module).Properties.TrialStatus == TRIAL_STATUS_AVAILABLE)
            {
                Task.Run(() =>
                {
                    var returnCode = _licenseController.StartTrialV2(module);
                    // Only the started module's cache is refreshed. The state fields update later,
                    // through the license state options.
                    if (returnCode == _ReturnCode.SDK_ERR_SUCCESS)
                    {
                        switch (module)
                        {
                            case _LicenseModule.kPremium:
                                _premiumModule = GetModuleData(_LicenseModule.kPremium);
                                break;
                            case _LicenseModule.kPrivacy:
                                _privacyModule = GetModuleData(_LicenseModule.kPrivacy);
                                break;
                        }
                    }

                    StartTrialResponse?.Invoke(returnCode);
                });
            }
            else
            {
                //return trial not available
                StartTrialResponse?.Invoke(_ReturnCode.kTrialNotAvailable);
            }
        }

        /// <summary>
        /// Ends the trial on the license controller using EndTrialV2 and sends the return with the EndTrialResponse event.
        /// </summary>
        /// <param name="module">Specifies the module that needs to be ended.</param>
        /// <returns>ReturnCode of EndTrial.</returns>
        public Task<_ReturnCode> EndTrialV2Async(_LicenseModule module)
        {
            return Task.Run(() =>
            {
                // The flag is set inside the task and cleared in finally, so it is reset even when
                // EndTrialV2 throws.
                IsDeactivatingTrial = true;
                try
                {
                    var moduleData = GetModuleData(module).Properties;
                    var currentModuleState = ConvertLicenseStateString(moduleData.LicenseState);

                    // A trial can be stopped only if it is active or expired and the controller
                    // allows stopping. Otherwise kTrialNotAvailable is returned without calling
                    // the controller.
                    if ((currentModuleState == _LicenseStateEnum.Trial || currentModuleState == _LicenseStateEnum.TrialExpired) && moduleData.TrialStopAllowed)
                    {
                        var returnCode = _licenseController.EndTrialV2(module);
                        EndTrialResponse?.Invoke(returnCode);

                        return returnCode;
                    }

                    //return not available
                    EndTrialResponse?.Invoke(_ReturnCode.kTrialNotAvailable);
                    return _ReturnCode.kTrialNotAvailable;
                }
                catch (Exception err)
                {
                    _logger.Warning(err, "Error calling EndTrialV2");
                    EndTrialResponse?.Invoke(_ReturnCode.kGeneralError);
                    return _ReturnCode.kGeneralError;
                }
                finally
                {
                    IsDeactivatingTrial = false;
                }
            });
        }

        /// <summary>
        /// Gets the module data property values by reading from the the license controller with the specified module type.
        /// </summary>
        /// <param name="moduleType">An instance of the _LicenseModule enum.</param>
        /// <returns>ModuleData object.</returns>
        public ModuleData GetModuleData(_LicenseModule moduleType)
        {
            try
            {
                // A json object is sent by the license controller regarding the module data.
                var jsonValue = _licenseController.GetModuleData(moduleType);
                // Only COMException falls back to defaults; a deserialization exception propagates
                // to the caller.
                var moduleProperties = JsonSerializer.Deserialize(jsonValue, LicenseJsonContext.Default.ModuleDataProperties);

                return new ModuleData
                {
                    Type = moduleType,
                    Properties = moduleProperties
                };
            }
            catch (COMException comEx)
            {
                _logger.Error(comEx, $"Error getting {moduleType}, initializing default values.");
                var moduleData = new ModuleData
                {
                    Type = moduleType,
                    Properties = GetDefaultModuleDataProperties()
                };

                return moduleData;
            }
        }

        /// <summary>
        /// Generates a MB Code.
        /// </summary>
        public void GenerateOneTimeCode()
        {
            Task.Run(() =>
            {
                // On failure the code and expiry are empty strings rather than null, and the event
                // is still raised.
                var mbCodeData = new MBCodeData();

                try
                {
                    var returnCode = _licenseController.GenerateOneTimeCode(out string mbCode, out string expirationDate);
                    mbCodeData.ReturnCode = returnCode;
                    mbCodeData.MBCode = mbCode;
                    mbCodeData.ExpirationTime = expirationDate;
                }
                catch (Exception err)
                {
                    _logger.Warning(err, "Unexpected error was encountered while trying to generate the MB Code.");
                    mbCodeData.ReturnCode = _ReturnCode.kGeneralError;
                    mbCodeData.MBCode = string.Empty;
                    mbCodeData.ExpirationTime = string.Empty;
                }

                MBCodeGenerationResponse?.Invoke(mbCodeData);
            });
        }

        /// <summary>
        /// Performs check on the license controller.
        /// </summary>
        public void Check()
        {
            // BackgroundWorker throws InvalidOperationException while it is busy, so calls made
            // during a running check are dropped rather than queued. Callers get no extra check.
            try
            {
                _licenseCheckWorker.RunWorkerAsync();
            }
            catch (InvalidOperationException)
            {
                // A check is already in progress.
            }
        }

        /// <summary>
        /// Deactivates subscription. Runs the assistant with the Deactivate param.
        /// </summary>
        /// <returns>True to indicate that a deactivation has happened, false if user has aborted.</returns>
        public Task<bool> DeactivateAsync()
        {
            return Task.Run(async () =>
            {
                // The flag brackets the whole deactivation, including the wait for module states,
                // so it stays true for up to about 5 seconds after the assistant returns.
                IsDeactivating = true;
                var result = await DoDeactivateAsync();
                IsDeactivating = false;

                return result;
            });
        }

        /// <summary>
        /// Gets the authorization token from the license controller. This sends the GetAuthorizationToken request to the license controller.
        /// </summary>
        /// <param name="forceRefresh">True to force to get new token from the backend. False otherwise.</param>
        /// <returns>The authorization token.</returns>
        public Task<string> GetAuthorizationTokenAsync(bool forceRefresh = false)
        {
            return Task.Run(() =>
            {
                var authToken = string.Empty;
                // If the controller is not yet available, an empty token is returned and
                // IsAuthorized is left unchanged.
                if (_licenseController != null)
                {
                    try
                    {
                        authToken = _licenseController.GetAuthorizationToken(forceRefresh);
                        // Any empty token, including one from a refresh, marks the user
                        // unauthorized.
                        IsAuthorized = !string.IsNullOrEmpty(authToken);
                    }
                    catch (Exception err)
                    {
                        _logger.Warning(err, "Unexpected error was encountered while trying to get authorization token.");
                    }
                }

                return authToken;
            });
        }

        /// <summary>
        /// Authorizes a user via indirect license authorize with the specified sign in data string.
        /// The SignInData object will be serialized with the method in this function before sending to the license controller.
        /// </summary>
        /// <param name="signInData">The sign in data object that will be serialized.</param>
        /// <returns>ReturnCode of the response.</returns>
        public Task<_ReturnCode> AuthorizeAsync(SignInResponse signInData)
        {
            return Task.Run(() =>
            {
                return DoAuthorize(signInData);
            });
        }

        /// <summary>
        /// Unauthorizes the user asynchronous. Calls Unauthorize and Check respectively in a separate task.
        /// </summary>
        /// <returns>ReturnCode of the response.</returns>
        public Task<_ReturnCode> UnauthorizeAsync()
        {
            return Task.Run(() =>
            {
                // The flag brackets both unauthorize and the follow-up check.
                IsUnauthorizing = true;
                var returnCode = DoUnauthorize();
                IsUnauthorizing = false;

                return returnCode;
            });
        }

        /// <summary>
        /// Deactivates premium license and unauthorized the user.
        /// </summary>
        /// <returns>ReturnCode of the response.</returns>
        public Task<_ReturnCode> DeactivateAndUnauthorizeAsync()
        {
            return Task.Run(async () =>
            {
                // Both flags are raised before deactivation and stay set through the unauthorize
                // step. The deactivation result is not used, so unauthorize runs even if the user
                // aborted.
                IsUnauthorizing = true;
                IsDeactivating = true;

                //Deactivate Premium
                await DoDeactivateAsync();

                var returnCode = DoUnauthorize();

                IsUnauthorizing = false;
                IsDeactivating = false;

                return returnCode;
            });
        }

        /// <summary>
        /// Deactive subscriptions and returns true when the LicenseState of Premium and PrivacyModule becomes Free.
        /// If LicenseState isn't changed to Free after deactivation, then it will consider user cancelled the deactivation.
        /// </summary>
        /// <returns>True to indicate a deactivation has happened, false if user aborted.</returns>
        private async Task<bool> DoDeactivateAsync()
        {
            // RunContinuationsAsynchronously keeps the awaiting code from running inline on the
            // thread that raised ModuleStateChanged. Without it, the rest of the deactivation
            // would run inside another subscriber's event dispatch.
            var tcs = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);

            void Handler()
            {
                // Completion requires both Premium and Privacy to be Free. A change in only one
                // module keeps waiting until the timeout.
                if (LicenseStatePremium == _LicenseStateEnum.Free && LicenseStatePrivacy == _LicenseStateEnum.Free)
                {
                    tcs.TrySetResult();
                }
            }

            // The handler is attached before the assistant runs, so a module state change that
            // arrives while the assistant is still running is not missed.
            ModuleStateChanged += Handler;

            try
            {
                // A false result from the assistant is treated as the user aborting. In that case
                // no deactivation time is stored and no wait happens.
                if (!_osFacilities.RunDraberiaAssistant("--Deactivate"))
                    return false;
                else // Update the last deactivation date time.
                    _settings.AddOrUpdate<ApplicationSettings>((m) => m.DeactivationDateTime = System.DateTime.UtcNow.ToString());

                // The wait is capped at 5 seconds. If both modules have not reached Free by then,
                // the result is false, even if the state changes later.
                var task = await Task.WhenAny(tcs.Task, Task.Delay(TimeSpan.FromSeconds(5)));
                return task == tcs.Task;
            }
            catch (Exception err)
            {
                _logger.Warning(err, "Error during Deactivation");
                return false;
            }
            finally
            {
                // unsubscribe the event
                ModuleStateChanged -= Handler;
            }
        }
    }
}
