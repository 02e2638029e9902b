/*
 * Exposes license, entitlement and account state as read-only properties, many of them with a
 * matching Changed event, so callers read the current value and subscribe for later changes. No
 * property has a setter, so state changes only through the methods: activate, start or end a
 * trial, generate a one-time code, check, deactivate, authorize and unauthorize. Most async
 * operations return a _ReturnCode. StartTrialV2 and GenerateOneTimeCode return void, while the
 * similarly named StartTrialResponse and MBCodeGenerationResponse events carry a _ReturnCode and
 * an MBCodeData.
 */
using PelvaZo.Core;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;
using Draberia.Protection.Interop;
using System;
using System.Threading.Tasks;
namespace PelvaZo.Services.Interfaces
{
    public interface ILicenseService
    {
        public event Action<AccountOwnerData> AccountOwnerDataChanged;
        public event Action<string> InstallationTokenChanged;

        /// <summary>
        /// Event Called when the license is refreshed and the term type has changed
        /// </summary>
        event Action<string> EntitlementTermTypeChanged;

        /// <summary>
        /// Event Called when the license is refreshed and the status changed
        /// </summary>
        event Action<string> EntitlementStatusChanged;

        /// <summary>
        /// Event Called when the license is refreshed and the products code changed
        /// </summary>
        public event Action<string> EntitlementProductsCodeChanged;

        public event Action<_LicenseStateEnum> LicenseStatePremiumChanged;
        /// <summary>
        /// Passes two _LicenseStateEnum values, unlike LicenseStatePremiumChanged above, which
        /// passes one. Handlers must rely on the raising code for which argument is which.
        /// </summary>
        public event Action<_LicenseStateEnum, _LicenseStateEnum> LicenseStatePremiumChanging;
        public event Action<_LicenseStateEnum> LicenseStatePrivacyChanged;

        /// <summary>
        /// Most date events use DateTime? so that an absent date can arrive as null.
        /// EntitlementStartDateChanged, however, passes a non-nullable DateTime, even though the
        /// EntitlementStartDate property can read null.
        /// </summary>
        public event Action<DateTime?> PremiumTrialExpirationDateChanged;
        public event Action<DateTime> EntitlementStartDateChanged;
        public event Action<DateTime?> EntitlementEndDateChanged;
        public event Action<string> EntitlementSubscriptionIdChanged;
        public event Action<DateTime?> PremiumExpirationDateChanged;
        public event Action<DateTime?> VPNExpirationDateChanged;
        public event Action<bool> AutoRenewChanged;
        public event Action<bool> EnhancedAutoRenewChanged;
        public event Action<bool> PremiumTrialAvailableChanged;
        public event Action<bool> PremiumTrialUsedChanged;
        public event Action<string> MachineIdChanged;
        public event Action<string> TransactionSourceChanged;
        /// <summary>
        /// The used, purchased and available seat counts each have their own event, so a handler of
        /// one count receives only that number and must read the properties for the other two.
        /// </summary>
        public event Action<int> EntitlementVolumeUsedChanged;
        public event Action<int> EntitlementVolumePurchasedChanged;
        public event Action<int> EntitlementVolumeAvailableChanged;
        public event Action<bool> StagingChanged;
        public event Action<int> GraceTermDaysChanged;
        public event Action<string> ComputerNameChanged;
        public event Action<bool> HasPremiumFeaturesChanged;
        public event Action<bool> HasVPNFeaturesChanged;
        public event Action<FreeVpnStatus> FreeVpnStatusChanged;

        /// <summary>
        /// These notifications carry no payload, so a subscriber reads whatever properties it needs
        /// when the event fires.
        /// </summary>
        public event Action ConfigUpdated;
        public event Action LicenseCheckCompleted;
        public event Action ModuleStateChanged;
        public event Action<ActivationResponseData> NewActivationResponse;
        public event Action<_ReturnCode> StartTrialResponse;
        public event Action<_ReturnCode> EndTrialResponse;
        public event Action<MBCodeData> MBCodeGenerationResponse;

        public event Action<string> ManageAccountLinkChanged;
        public event Action<string> ManageSubscriptionLinkChanged;

        public event Action<string> UserIdChanged;
        public event Action<string> SessionTokenStatusChanged;

        /// <summary>
        /// The in-progress flags IsUnauthorizing, IsDeactivating and IsDeactivatingTrial each pair
        /// with a Changed event, so a caller can follow an operation that is still running rather
        /// than only its result.
        /// </summary>
        public event Action<bool> IsAuthorizedChanged;
        public event Action<bool> IsUnauthorizingChanged;
        public event Action<bool> IsDeactivatingChanged;
        public event Action<bool> IsDeactivatingTrialChanged;

        public bool IsAuthorized { get; }
        public bool IsUnauthorizing { get; }
        public bool IsDeactivating { get; }
        public bool IsDeactivatingTrial { get; }

        public AccountOwnerData AccountOwnerData { get; }
        public PartnerProperties PartnerProperties { get; }
        public string UserId { get; }
        public string SessionTokenStatus { get; }
        public string ComputerName { get; }
        /// <summary>
        /// Auto-renew is exposed both as a bool and as a string form, and the enhanced variant the
        /// same way, so callers choose whichever form they need.
        /// </summary>
        public bool EntitlementAutoRenew { get; }
        public string EntitlementAutoRenewString { get; }
        public bool EntitlementEnhancedAutoRenewFailed { get; }
        public string EntitlementEnhancedAutoRenewString { get; }
        public string EntitlementProductsCode { get; }
        public DateTime? EntitlementStartDate { get; }
        /// <summary>
        /// Both entitlement dates are nullable, so code that reads them must handle a missing start
        /// or end.
        /// </summary>
        public DateTime? EntitlementEndDate { get; }
        public string EntitlementStatus { get; }
        public string EntitlementTermType { get; }
        public int EntitlementVolumePurchased { get; }
        public int EntitlementVolumeUsed { get; }
        public int EntitlementVolumeAvailable { get; }
        public string EntitlementSubscriptionId { get; }
        public int GraceTermDays { get; }
        public string InstallationToken { get; }
        public string MachineId { get; }
        public bool Staging { get; }
        public bool PremiumTrialUsed { get; }
        public string TransactionSource { get; }
        public string Key { get; }
        public string ProductFriendlyName { get; }
        public bool AutoRenewFailed { get; }
        public bool MyAccountUpgradeAvailable { get; }
        /// <summary>
        /// UpgradeLink, AdditionalSeatsLink and RenewLink share names with ILicensingUrlService
        /// methods that build those links from a varId. Here they are plain properties with no
        /// argument.
        /// </summary>
        public string UpgradeLink { get; }
        public string AdditionalSeatsLink { get; }
        public string RenewLink { get; }
        public string ManageAccountLink { get; }
        public string ManageSubscriptionLink { get; }
        public bool HasIdentityFeatures { get; }
        public IdtpStatus IdentityStatus { get; }
        public string IdentityStatusCode { get; }

        public PdrStatus PdrStatus { get; }

        /// <summary>
        /// Module data is available both as the named Premium and Privacy properties and through
        /// GetModuleData for any _LicenseModule value.
        /// </summary>
        public ModuleData PremiumModule { get; }
        public ModuleData PrivacyModule { get; }
        public _LicenseStateEnum LicenseStatePremium { get; }
        public _LicenseStateEnum LicenseStatePrivacy { get; }
        public bool HasPremiumFeatures { get; }
        public bool HasVPNFeatures { get; }
        public FreeVpnStatus FreeVpnStatus { get; }
        public bool PremiumTrialAvailable { get; }
        public bool CanStopPremiumTrial { get; }
        public DateTime? PremiumTrialExpirationDate { get; }
        public DateTime? PremiumExpirationDate { get; }
        public DateTime? PrivacyExpirationDate { get; }
        public bool IsPremiumTrial { get; }
        public bool IsPlusTrial { get; }
        public bool IsPlusTrialExpired { get; }
        public bool IsVpnOnly { get; }
        public bool IsPremiumOnly { get; }
        public bool IsMainModuleLicensed { get; }
        /// <summary>
        /// The main module seat counts sit beside the entitlement volume counts, and only the
        /// entitlement counts have Changed events.
        /// </summary>
        public int MainModulePurchasedSeats { get; }
        public int MainModuleUsedSeats { get; }
        public int MainModuleAvailableSeats { get; }

        public _BackendAPIVersion GetBackendAPIVersion();
        public ModuleData GetModuleData(_LicenseModule moduleType);
        /// <summary>
        /// The one string holds either a key or a one-time code, as its name says; the
        /// _LicenseRedeemMethod passed with it states how it is redeemed.
        /// </summary>
        public Task<_ReturnCode> ActivateV3Async(string keyOrMbCode, _LicenseRedeemMethod method);
        /// <summary>
        /// Synchronous and void, unlike EndTrialV2Async below, which returns a _ReturnCode for the
        /// same kind of module argument.
        /// </summary>
        public void StartTrialV2(_LicenseModule module);
        public Task<_ReturnCode> EndTrialV2Async(_LicenseModule module);
        public void GenerateOneTimeCode();
        /// <summary>
        /// Returns nothing. LicenseCheckCompleted is the declared event whose name matches this
        /// call.
        /// </summary>
        public void Check();
        public Task<bool> DeactivateAsync();
        /// <summary>
        /// forceRefresh defaults to false, so a plain call does not request a refreshed token.
        /// </summary>
        public Task<string> GetAuthorizationTokenAsync(bool forceRefresh = false);
        /// <summary>
        /// Takes the whole SignInResponse rather than separate credentials.
        /// </summary>
        public Task<_ReturnCode> AuthorizeAsync(SignInResponse signInData);
        public Task<_ReturnCode> UnauthorizeAsync();
        /// <summary>
        /// Pairs the two operations in one call. Unlike DeactivateAsync, which returns a bool, it
        /// returns a _ReturnCode.
        /// </summary>
        public Task<_ReturnCode> DeactivateAndUnauthorizeAsync();
    }
}
