using System;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// The interface is an IDispatch-only event source, so calls arrive by DispId rather than by
    /// vtable slot. The GUID and the DispIds must match what the service fires, or the events will
    /// never be delivered.
    /// </summary>
    [ComImport, Guid("1E3F0FEC-3E40-4137-8C7D-090AFA9B6C5E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ITelemetryControllerEvents
    {
        [DispId(1)]
        void TelemetryConfigChanged([In] _TelemetryConfigOptionName configOptionName, [In, MarshalAs(UnmanagedType.Struct)] object value);
    }
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("D1E6E99C-9728-4244-9570-215B400D226D")]
    public interface _ITelemetryControllerEventsV2
    {
        [DispId(1)]
        void DomainComputersCountResponse([In] uint result);
    }

    /// <summary>
    /// This delegate is hidden from COM because it exists only for the managed event wrapper. Its
    /// signature has to mirror DomainComputersCountResponse exactly.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ITelemetryControllerEventsV2_DomainComputersCountResponseEventHandler([In] uint result);

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("5B9F1C8B-1E3B-4FBA-9C8A-7B0E6DCD9C9E"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ITelemetryControllerEventsV3
    {
        [DispId(1)]
        void TelemetryFeatureEnabledChanged([In] _TelemetryFeature feature, [In] bool enable);
    }

    [ComVisible(false)]
    public delegate void _ITelemetryControllerEventsV3_TelemetryFeatureEnabledChangedEventHandler([In] _TelemetryFeature feature, [In] bool enable);
    [ComVisible(false)]
    public delegate void _ITelemetryControllerEvents_TelemetryConfigChangedEventHandler([In] _TelemetryConfigOptionName configOptionName, [In, MarshalAs(UnmanagedType.Struct)] object value);
    /// <summary>
    /// The six callbacks are told apart only by DispIds 1 to 6. Renumbering them would send events
    /// to the wrong handler.
    /// </summary>
    [ComImport, Guid("638A43D2-5475-424B-87B8-042109D7768F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IUpdateControllerEvents
    {
        [DispId(1)]
        void ConfigurationChanged([In] _UpdateConfigOptions option, [In, MarshalAs(UnmanagedType.Struct)] object value);
        [DispId(2)]
        void UpdateProgress([In] _UpdatePackageType updPkgType, [In] _UpdatePhase phase, [In] int stage, [In] int stageCount, [In] int errorCode);
        [DispId(3)]
        void ControllerState([In] _UpdateControllerState state);
        [DispId(4)]
        void UpdateAvailable([In] _UpdatePackageType updPkgType, [In] bool pUpdateAvailable, [In, MarshalAs(UnmanagedType.BStr)] string pNewVersion);
        [DispId(5)]
        void UpdateDownloaded([In, MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] _UpdatePackageType updPkgType, [In, MarshalAs(UnmanagedType.BStr)] string pNewVersion, [In] bool downloadSuccessful);
        [DispId(6)]
        void UpdateApplied([In, MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] _UpdatePackageType updPkgType, [In, MarshalAs(UnmanagedType.BStr)] string pNewVersion, [In] bool successful);
    }

    /// <summary>
    /// The V2 interface has its own GUID and restarts DispIds at 1. That lets a sink implement it
    /// alongside _IUpdateControllerEvents without any clash.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("620A01DD-16D2-4A83-B02C-E29BE38B3029"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IUpdateControllerEventsV2
    {
        [DispId(1)]
        void ShutdownUI();
        [DispId(2)]
        void RestartUI([In] uint sessionId);
    }
	
    /// <summary>
    /// Delegates like this one back the managed event wrappers. Each must keep the same parameter
    /// list and marshalling attributes as its interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IUpdateControllerEventsV2_RestartUIEventHandler([In] uint sessionId);
    [ComVisible(false)]
    public delegate void _IUpdateControllerEventsV2_ShutdownUIEventHandler();
    [ComVisible(false)]
    public delegate void _IUpdateControllerEvents_ConfigurationChangedEventHandler([In] _UpdateConfigOptions option, [In, MarshalAs(UnmanagedType.Struct)] object value);
    [ComVisible(false)]
    public delegate void _IUpdateControllerEvents_ControllerStateEventHandler([In] _UpdateControllerState state);
    [ComVisible(false)]
    public delegate void _IUpdateControllerEvents_UpdateAppliedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] _UpdatePackageType updPkgType, [In, MarshalAs(UnmanagedType.BStr)] string pNewVersion, [In] bool successful);
    [ComVisible(false)]
    public delegate void _IUpdateControllerEvents_UpdateAvailableEventHandler([In] _UpdatePackageType updPkgType, [In] bool pUpdateAvailable, [In, MarshalAs(UnmanagedType.BStr)] string pNewVersion);
    [ComVisible(false)]
    public delegate void _IUpdateControllerEvents_UpdateDownloadedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] _UpdatePackageType updPkgType, [In, MarshalAs(UnmanagedType.BStr)] string pNewVersion, [In] bool downloadSuccessful);
    [ComVisible(false)]
    public delegate void _IUpdateControllerEvents_UpdateProgressEventHandler([In] _UpdatePackageType updPkgType, [In] _UpdatePhase phase, [In] int stage, [In] int stageCount, [In] int errorCode);

    /// <summary>
    /// The levels are numbered 0 to 4 in declaration order. Any code that compares them as "at
    /// least Yellow" relies on this order.
    /// </summary>
    public enum _LicenseAlertLevel
    {
        LicenseAlertLevel_General,
        LicenseAlertLevel_Yellow,
        LicenseAlertLevel_Red,
        LicenseAlertLevel_DayOfExpiration,
        LicenseAlertLevel_AfterExpiration
    }

    /// <summary>
    /// The values are implicit and follow declaration order: MachineId is 0 and SessionTokenStatus
    /// is 68. The service sends these numbers, so new members must be appended at the end.
    /// Reordering or inserting would make every later name stand for a different option.
    /// </summary>
    public enum _LicenseConfigOptionName
    {
        LicenseConfigOptionName_MachineId,
        LicenseConfigOptionName_InstallationToken,
        LicenseConfigOptionName_Key,
        LicenseConfigOptionName_InstallationKey,
        LicenseConfigOptionName_EntitlementStatus,
        LicenseConfigOptionName_EntitlementEndDate,
        LicenseConfigOptionName_EntitlementTermType,
        LicenseConfigOptionName_EntitlementAutoRenew,
        LicenseConfigOptionName_GraceTermDays,
        LicenseConfigOptionName_EntitlementKey,
        LicenseConfigOptionName_EntitlementReferralKey,
        LicenseConfigOptionName_EntitlementSubscriptionId,
        LicenseConfigOptionName_EntitlementSubscriptionSecret,
        LicenseConfigOptionName_TrialStatus,
        LicenseConfigOptionName_TrialStartDate,
        LicenseConfigOptionName_TrialEndDate,
        LicenseConfigOptionName_TrialUsed,
        LicenseConfigOptionName_LicenseState,
        LicenseConfigOptionName_ProductCode,
        LicenseConfigOptionName_LastContactdate,
        LicenseConfigOptionName_Staging,
        LicenseConfigOptionName_EntitlementFeatures,
        LicenseConfigOptionName_ExpirationDate,
        LicenseConfigOptionName_RenewLink,
        LicenseConfigOptionName_Id,
        LicenseConfigOptionName_InProductUpgradeLink,
        LicenseConfigOptionName_OfflineUpgradeLink,
        LicenseConfigOptionName_UserCancelled,
        LicenseConfigOptionName_ExpirationNotification,
        LicenseConfigOptionName_ComputerName,
        LicenseConfigOptionName_KeystoneFailureCount,
        LicenseConfigOptionName_EntitlementVolumePurchased,
        LicenseConfigOptionName_EntitlementVolumeUsed,
        LicenseConfigOptionName_AdditionalSeatsLink,
        LicenseConfigOptionName_EntitlementTermLength,
        LicenseConfigOptionName_EntitlementStartDate,
        LicenseConfigOptionName_EntitlementProductsCode,
        LicenseConfigOptionName_EntitlementProductsCustomerType,
        LicenseConfigOptionName_EntitlementProductsName,
        LicenseConfigOptionName_BrowserExtensionTrialGiven,
        LicenseConfigOptionName_LastLicensingError,
        LicenseConfigOptionName_UpgradeLink,
        LicenseConfigOptionName_EntitlementEnhancedAutoRenew,
        LicenseConfigOptionName_PremiumModule,
        LicenseConfigOptionName_PrivacyModule,
        LicenseConfigOptionName_AcctOwnerFirstName,
        LicenseConfigOptionName_AcctOwnerLastName,
        LicenseConfigOptionName_AcctOwnerMaskedEmail,
        LicenseConfigOptionName_TrialType,
        LicenseConfigOptionName_idtpPlan,
        LicenseConfigOptionName_idtpStatus,
        LicenseConfigOptionName_idtpOwnership,
        LicenseConfigOptionName_idtpSubscriptionId,
        LicenseConfigOptionName_idtpEnrolledAt,
        LicenseConfigOptionName_idtpSsoUrl,
        LicenseConfigOptionName_ProductFriendlyName,
        LicenseConfigOptionName_PremiumEntitlementFriendlyName,
        LicenseConfigOptionName_PrivacyEntitlementFriendlyName,
        LicenseConfigOptionName_LicenseServer,
        LicenseConfigOptionName_TransactionSource,
        LicenseConfigOptionName_pdrStatus,
        LicenseConfigOptionName_EntitlementVolumeAvailable,
        LicenseConfigOptionName_AuthorizationToken,
        LicenseConfigOptionName_AcctOwnerEmail,
        LicenseConfigOptionName_ManageAccountLink,
        LicenseConfigOptionName_ManageSubscriptionLink,
        LicenseConfigOptionName_EntitlementSubscription,
        LicenseConfigOptionName_UserId,
        LicenseConfigOptionName_SessionTokenStatus,
        kAcctOwnerGigyaId,
        kBackendAPIVersion,
        kCheckLicenseCallCompleted,
        kInstallationId,
        kIpsDeviceId,
        kIpsSignature,
        kIpsligLogs,
        kIsMultiOrgTenancy,
        kLicenseState1,
        kLicenseState2,
        kLicenseState3,
        kLottoEntrants,
        kLottoExpiration,
        kLottoRecords,
        kManualNotificationTime,
        kPremiumExpirationDate,
        kPrivacyExpirationDate,
        kSF_AccountId,
        kSF_OrganizationId,
        kSF_OwnerId,
        kSessionToken,
        kType1NotificationTime,
        kType2NotificationTime,
        kAcctOwnerFirstName = LicenseConfigOptionName_AcctOwnerFirstName,
        kAcctOwnerLastName = LicenseConfigOptionName_AcctOwnerLastName,
        kAcctOwnerMaskedEmail = LicenseConfigOptionName_AcctOwnerMaskedEmail,
        kComputerName = LicenseConfigOptionName_ComputerName,
        kEntitlementAutoRenew = LicenseConfigOptionName_EntitlementAutoRenew,
        kEntitlementEndDate = LicenseConfigOptionName_EntitlementEndDate,
        kEntitlementEnhancedAutoRenew = LicenseConfigOptionName_EntitlementEnhancedAutoRenew,
        kEntitlementFeatures = LicenseConfigOptionName_EntitlementFeatures,
        kEntitlementGraceTermDays = LicenseConfigOptionName_GraceTermDays,
        kEntitlementProductsCode = LicenseConfigOptionName_EntitlementProductsCode,
        kEntitlementStartDate = LicenseConfigOptionName_EntitlementStartDate,
        kEntitlementStatus = LicenseConfigOptionName_EntitlementStatus,
        kEntitlementSubscriptionId = LicenseConfigOptionName_EntitlementSubscriptionId,
        kEntitlementTermType = LicenseConfigOptionName_EntitlementTermType,
        kEntitlementVolumeInitial = LicenseConfigOptionName_EntitlementVolumeAvailable,
        kEntitlementVolumePurchased = LicenseConfigOptionName_EntitlementVolumePurchased,
        kEntitlementVolumeUsed = LicenseConfigOptionName_EntitlementVolumeUsed,
        kInstallationToken = LicenseConfigOptionName_InstallationToken,
        kLicenseState = LicenseConfigOptionName_LicenseState,
        kMachineId = LicenseConfigOptionName_MachineId,
        kManageAccountLink = LicenseConfigOptionName_ManageAccountLink,
        kManageSubscriptionLink = LicenseConfigOptionName_ManageSubscriptionLink,
        kSessionTokenStatus = LicenseConfigOptionName_SessionTokenStatus,
        kStaging = LicenseConfigOptionName_Staging,
        kTransactionSource = LicenseConfigOptionName_TransactionSource,
        kTrialEndDate = LicenseConfigOptionName_TrialEndDate,
        kTrialStatus = LicenseConfigOptionName_TrialStatus,
        kTrialUsed = LicenseConfigOptionName_TrialUsed,
        kUserEmail = LicenseConfigOptionName_AcctOwnerEmail
    }

    /// <summary>
    /// LicenseModuleUnknown is 0, so an unset module value maps to Unknown.
    /// </summary>
    public enum _LicenseModule
    {
        LicenseModuleUnknown,
        LicenseModulePremium,
        LicenseModulePrivacy,
        Premium = LicenseModulePremium,
        kPremium = LicenseModulePremium,
        solsalixLicenseModulePremium = LicenseModulePremium,
        kPrivacy = LicenseModulePrivacy
    }

    /// <summary>
    /// Redeem methods are passed by their position, 0 to 4. Keep the order stable.
    /// </summary>
    public enum _LicenseRedeemMethod
    {
        LicenseRedeemKey,
        LicenseRedeemMyAccount,
        LicenseRedeemOneTimeCode,
        LicenseRedeemByController,
        LicenseRedeemSSO2,
        VTLicenseRedeemMethodUnknown,
        VTLicenseRedeemMethodMbCode = LicenseRedeemOneTimeCode,
        /// <summary>
        /// Default activates the account's default subscription; the other four are the account
        /// offers an activation can come from.
        /// </summary>
        Default = LicenseRedeemMyAccount,
        Free = VTLicenseRedeemMethodUnknown + 1,
        Accelerate,
        OneLabs,
        StickyDeal
    }

    /// <summary>
    /// Keystone is 0 and Brix is 1.
    /// </summary>
    public enum _LicenseServerID
    {
        LicenseServerKeystone,
        LicenseServerBrix
    }

    /// <summary>
    /// The states are numbered 0 to 8 by position, and the numbers cross the COM boundary. Keep the
    /// order and only append new states.
    /// </summary>
    public enum _LicenseStateEnum
    {
        LicenseStateUnknown,
        LicenseStateFree,
        LicenseStateTrial,
        LicenseStateTrialExpired,
        LicenseStateLicensed,
        LicenseStateLicenseExpired,
        LicenseStateLicenseGrace,
        LicenseStateLicenseDisabled,
        LicenseUnpaid,
        Unknown = LicenseStateUnknown,
        LicenseState_Unknown = LicenseStateUnknown,
        LICENSE_STATE_NOT_ACTIVATED = LicenseStateUnknown,
        LICENSE_STATE_INSTALLED = LicenseStateUnknown,
        INACTIVE = LicenseStateUnknown,
        FAILED = LicenseStateUnknown,
        ThirdPartyToBeforeAlert = LicenseStateUnknown,
        Free = LicenseStateFree,
        FREE = LicenseStateFree,
        LicenseState_Free = LicenseStateFree,
        LICENSE_STATE_FREE = LicenseStateFree,
        LICENSE_STATE_UNLICENSED = LicenseStateFree,
        LICENSESTATE_FREEMIUM = LicenseStateFree,
        LS_FREE = LicenseStateFree,
        kLicenseStateFree = LicenseStateFree,
        PremiumFree = LicenseStateFree,
        Unlicensed = LicenseStateFree,
        NotLicensed = LicenseStateFree,
        lsPrivacy = LicenseStateFree,
        LicenseStateUnregisteredPremium = LicenseStateFree,
        Trial = LicenseStateTrial,
        TRIAL = LicenseStateTrial,
        LicenseState_Trial = LicenseStateTrial,
        LICENSE_STATE_TRIAL = LicenseStateTrial,
        LICENSE_STATE_PREMIUM_TRIAL = LicenseStateTrial,
        LICENSESTATE_PREMIUM_TRIAL = LicenseStateTrial,
        PremiumTrial = LicenseStateTrial,
        stateTrial = LicenseStateTrial,
        _LicenseStateEnum_Trial = LicenseStateTrial,
        lsPlusTrial = LicenseStateTrial,
        LicenseStateRegisteredTrialPremium = LicenseStateTrial,
        LicenseStateUnregisteredTrialPremium = LicenseStateTrial,
        TrialExpired = LicenseStateTrialExpired,
        ESCROW = LicenseStateTrialExpired,
        EXPIRED_TRIAL = LicenseStateTrialExpired,
        LicenseState_Trial_Expired = LicenseStateTrialExpired,
        PremiumTrialExpired = LicenseStateTrialExpired,
        lsPlusTrialExpired = LicenseStateTrialExpired,
        Licensed = LicenseStateLicensed,
        PREMIUM = LicenseStateLicensed,
        LicenseState_Licensed = LicenseStateLicensed,
        LicenseState_Valid = LicenseStateLicensed,
        LICENSE_STATE_PREMIUM = LicenseStateLicensed,
        LicenseStateEnumPremium = LicenseStateLicensed,
        PremiumLicensed = LicenseStateLicensed,
        lsPremium = LicenseStateLicensed,
        lsPlus = LicenseStateLicensed,
        lsProtectionPack = LicenseStateLicensed,
        LicenseStateRegisteredPremium = LicenseStateLicensed,
        LicenseExpired = LicenseStateLicenseExpired,
        EXPIRED = LicenseStateLicenseExpired,
        LicenseState_Expired = LicenseStateLicenseExpired,
        LICENSE_STATE_EXPIRED = LicenseStateLicenseExpired,
        PremiumExpired = LicenseStateLicenseExpired,
        LicenseStatePremiumExpired = LicenseStateLicenseExpired,
        solsalixLicenseStateExpired = LicenseStateLicenseExpired,
        LicenseGrace = LicenseStateLicenseGrace,
        EXPIRED_GRACE = LicenseStateLicenseGrace,
        LicenseState_Grace = LicenseStateLicenseGrace,
        LICENSE_GRACE_PERIOD = LicenseStateLicenseGrace,
        LICENSE_STATE_PREMIUM_EXPIRING = LicenseStateLicenseGrace,
        LICENSE_ACTIVATED_PREMIUM_MISSED_CHECKIN = LicenseStateLicenseGrace,
        PremiumWarning = LicenseStateLicenseGrace,
        LicenseStatePremiumExpiredShowUpgrade = LicenseStateLicenseGrace,
        LicenseDisabled = LicenseStateLicenseDisabled,
        LicenseStatePremiumDisabled = LicenseStateLicenseDisabled
    }

    /// <summary>
    /// This enum has the same six levels, in the same order, as _SCLogLevel. Converting between
    /// them by numeric cast only works while both orders stay identical.
    /// </summary>
    public enum _LogLevel
    {
        LogLevelNone,
        LogLevelError,
        LogLevelWarning,
        LogLevelInfo,
        LogLevelDebug,
        LogLevelTrace,
        LOGLEVEL_UNKNOWN = LogLevelNone,
        LOGLEVEL_ERROR = LogLevelError,
        LOGLEVEL_WARNING = LogLevelWarning,
        LOGLEVEL_DEBUG = LogLevelDebug
    }

    public enum _LicenseAuthorizeMethod
    {
        LicenseAuthorizeCredentials,
        LicenseAuthorizeSSO2Fields,
        kIndirect = LicenseAuthorizeSSO2Fields
    }

    /// <summary>
    /// The values are positional, 0 to 7, and must stay in step with the service.
    /// </summary>
    public enum _NotificationType
    {
        LicenseNotificationType_Trial,
        LicenseNotificationType_Trial_Expired,
        LicenseNotificationType_Grace,
        LicenseNotificationType_Grace_Expired,
        LicenseNotificationType_Pre_Expiration,
        LicenseNotificationType_Post_Expiration,
        LicenseNotificationType_Action_Center,
        LicenseNotificationType_Promotion
    }

    /// <summary>
    /// The member names must not be renamed to match other spellings if callers bind to the names.
    /// Their values, 0 to 2, are what actually cross the interface.
    /// </summary>
    public enum _NotificationTarget
    {
        LicenseNotificationTarget_Tray,
        LicenseNotificationTarget_Dashboard,
        LicenseNotificationTarget_Dasboard_Modal_Lightbox
    }

    /// <summary>
    /// Members are numbered by position, from 0 for WarnWhenDeffsAreOutOfDateEvent to 23 for
    /// TamperProtection. Append new policies at the end to keep the existing numbers.
    /// </summary>
    public enum _PoliciesConfigOptions
    {
        WarnWhenDeffsAreOutOfDateEvent,
        TrayIconVisibilityEvent,
        CloseNotifyEvent,
        UserInterfaceVisibilityEvent,
        PasswordEvent,
        ShowSystemTrayNotificationEvent,
        ProxyPortEvent,
        ProxyServerEvent,
        UseProxyServerEvent,
        ProxyNeedAuthEvent,
        ProxyUserNameEvent,
        ProxyPasswordEvent,
        RebootVisibilityEvent,
        EnableContextMenuEvent,
        DisplayLanguageEvent,
        RestrictAccessEvent,
        NotifyWhenFullUpdatesAvailable,
        ExportEventLogData,
        ProtectedAreasEvent,
        AutoStartService,
        ShowRealTimeNotificationEvent,
        ClientConfigUpdated,
        UseAlternateURLs,
        TamperProtection,
        PoliciesConfigOptions_WarnWhenDefsAreOutOfDate = WarnWhenDeffsAreOutOfDateEvent,
        PoliciesConfigOptions_CloseNotifyTimeout = CloseNotifyEvent,
        PoliciesConfigOptions_Password = PasswordEvent,
        PoliciesConfigOptions_ShowSystemTrayNotification = ShowSystemTrayNotificationEvent,
        PoliciesConfigOptions_ProxyPort = ProxyPortEvent,
        PoliciesConfigOptions_ProxyServer = ProxyServerEvent,
        PoliciesConfigOptions_UseProxyServer = UseProxyServerEvent,
        PoliciesConfigOptions_ProxyNeedAuth = ProxyNeedAuthEvent,
        PoliciesConfigOptions_ProxyUserName = ProxyUserNameEvent,
        PoliciesConfigOptions_ProxyPassword = ProxyPasswordEvent,
        PoliciesConfigOptions_EnableContextMenu = EnableContextMenuEvent,
        PoliciesConfigOptions_DisplayLanguage = DisplayLanguageEvent,
        PoliciesConfigOptions_RestrictAccess = RestrictAccessEvent,
        PoliciesConfigOptions_NotifyWhenFullUpdatesAvailable = NotifyWhenFullUpdatesAvailable,
        PoliciesConfigOptions_ProtectedAreas = ProtectedAreasEvent,
        PoliciesConfigOptions_AutoStartService = AutoStartService,
        PoliciesConfigOptions_ShowRealTimeNotification = ShowRealTimeNotificationEvent,
        PoliciesConfigOptions_ClientConfig = ClientConfigUpdated,
        PoliciesConfigOptions_UseAlternateURLs = UseAlternateURLs,
        PoliciesConfigOptions_TamperProtection = TamperProtection
    }

    /// <summary>
    /// QuarantineResultNotStarted is 0, so a zero-initialised result reads as "not started" rather
    /// than as success.
    /// </summary>
#if QUARANTINE_RESULT_REPEAT // A repeat of _QuarantineResult in CleanController.cs; one copy is built.
    public enum _QuarantineResult
    {
        QuarantineResultNotStarted,
        QuarantineResultSuccessful,
        QuarantineResultDorQueued,
        QuarantineResultError
    }
#endif

    /// <summary>
    /// The Ok code is 0. Callers can therefore test for success against zero.
    /// </summary>
    public enum _ReturnCode
    {
        ReturnCode_Ok,
        ReturnCode_Expired,
        ReturnCode_Abused,
        ReturnCode_Mismatch,
        ReturnCode_Maxed,
        ReturnCode_Refunded,
        ReturnCode_Blacklisted,
        ReturnCode_EntitlementNotFound,
        ReturnCode_InstallationNotFound,
        ReturnCode_KeyNotFound,
        ReturnCode_Disabled,
        ReturnCode_BadKeyFormat,
        ReturnCode_SSLException,
        ReturnCode_BadProxyConfigDetected,
        ReturnCode_NoNetworkConnection,
        ReturnCode_GeneralNetworkError,
        ReturnCode_UnknownError,
        ReturnCode_Require2FA,
        ReturnCode_MalformedMessage,
        ReturnCode_BadHttpOrAuthToken,
        ReturnCode_InvalidCredentials,
        ReturnCode_InternalServerError,
        ReturnCode_TooManyRequests,
        ReturnCode_AccessLocked,
        ReturnCode_MBCodeNotFound,
        ReturnCode_InstallationNotLicensed,
        ReturnCode_NotLicensedForVpn,
        ReturnCode_IncompleteResponse,
        ReturnCode_UnsupportedVPNLocation,
        ReturnCode_FreeVpnNotAvailable,
        /// <summary>
        /// ReturnCode_Unknown is pinned to 99, so the codes above it can grow to 98 without
        /// colliding with it. Every other member takes its position as its value: ReturnCode_Ok is
        /// 0 and ReturnCode_FreeVpnNotAvailable is 29.
        /// </summary>
        ReturnCode_Unknown = 99,
        kTrialNotAvailable,
        OK = ReturnCode_Ok,
        SUCCESS = ReturnCode_Ok,
        SDK_ERR_SUCCESS = ReturnCode_Ok,
        kGeneralError = ReturnCode_UnknownError,
        kUnexpectedException = ReturnCode_UnknownError,
        PROCESSING_ABORTED_APP = ReturnCode_UnknownError,
        SSO_GATEWAY_ERROR = ReturnCode_GeneralNetworkError,
        /// <summary>
        /// The names the activation result screen gives the codes it explains.
        /// </summary>
        Success = ReturnCode_Ok,
        GeneralError = ReturnCode_UnknownError,
        DeviceLimitExceeded = ReturnCode_Maxed,
        NoSubscriptionFound = ReturnCode_EntitlementNotFound,
        InvalidEntitlementKey = ReturnCode_KeyNotFound,
        SignInAuthentication2FA = ReturnCode_Require2FA,
        Failure = ReturnCode_GeneralNetworkError,
        FailureNetwork = ReturnCode_NoNetworkConnection,
        LoginFailed = ReturnCode_InvalidCredentials,
        AccountSuspended = ReturnCode_AccessLocked,
        AccountClosed = ReturnCode_Disabled,
        InvalidVerificationCode = ReturnCode_BadHttpOrAuthToken,
        LicenseKeyAlreadyActivated = ReturnCode_MBCodeNotFound
    }

    /// <summary>
    /// Values run from 0 (None) to 5 (Trace). Each step up includes more detail.
    /// </summary>
    public enum _SCLogLevel
    {
        SCLogLevel_None,
        SCLogLevel_Error,
        SCLogLevel_Warning,
        SCLogLevel_Info,
        SCLogLevel_Debug,
        SCLogLevel_Trace,
        SC_LOG_LEVEL_INFO = SCLogLevel_Info,
        SCLogLevelInfo = SCLogLevel_Info,
        SCLogLevelTrace = SCLogLevel_Trace,
        SCLOG_LEVEL_VERBOSE = SCLogLevel_Trace
    }

    public enum _TelemetryConfigOptionName
    {
        /// <summary>
        /// This enum starts at 1, so no member has the value 0. A zero received from the service
        /// will not match any name.
        /// </summary>
        TelemetryConfigOption_AllowDataCollection = 1,
        TelemetryConfigOptionName_AllowDataCollection = TelemetryConfigOption_AllowDataCollection
    }

    /// <summary>
    /// This feature is the only member and has the value 0.
    /// </summary>
    public enum _TelemetryFeature
    {
        TelemetryFeature3PTCatalog
    }

    /// <summary>
    /// The scan event interfaces are versioned, each with its own GUID. Each numbers its DispIds
    /// from 1, so a sink subscribes to each version separately.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("108E7F3D-FB06-4024-94FB-3B8E687587E4")]
    public interface _IScanControllerEventsV7
    {
        [DispId(1)]
        void EnableAMEOptionChanged([In] bool newVal);
        [DispId(2)]
        void EnableDDSIGOptionChanged([In] bool newVal);
        [DispId(3)]
        void DisableIGOptionChanged([In] bool newVal);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("81541635-736E-4460-81AA-86118F313CD5"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IScanControllerEventsV3
    {
        [DispId(1)]
        void EnableShurikenOptionChanged([In] bool newVal);
    }

    [ComImport, Guid("ADA09B8D-A536-4429-8331-49808442D24B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IScanControllerEventsV4
    {
        /// <summary>
        /// The count is an unsigned 64-bit integer carried in a VARIANT of type VT_UI8. The
        /// receiving side must handle values above int range.
        /// </summary>
        [DispId(1)]
        void PupDetectionCountChanged([In] ulong TotalPUPsDetected);
        [DispId(2)]
        void PumDetectionCountChanged([In] ulong TotalPUMsDetected);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("3E3D4AC2-A9AE-478A-91EE-79C35D3CA8C7"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IScanControllerEventsV5
    {
        [DispId(1)]
        void CheckForUpdatesOptionChanged([In] bool newVal);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("ECDAC35E-72BB-4856-97E1-226BA47C62C5"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IScanControllerEventsV6
    {
        [DispId(1)]
        void EnableShurikenAggressiveModeOptionChanged([In] bool newVal);
        [DispId(2)]
        void DisableLinkingOptionChanged([In] bool newVal);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("94E6A9DF-4AAB-48E7-8A94-65CA2481D1F6")]
    public interface _IScanControllerEventsV9
    {
        [DispId(1)]
        void EnableDDSIGMalformedDetectionsOptionChanged([In] bool newVal);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("B32065E5-189E-4C5F-AA59-32A158BAF5B7"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IScanControllerEventsV10
    {
        [DispId(1)]
        void EnableDDSIGAggressiveModeOptionChanged([In] bool newVal);
        [DispId(2)]
        void EnableDDSGoodwareClassificationsOptionChanged([In] bool newVal);
        [DispId(3)]
        void EnableIGFiltersOverrideOptionChanged([In] bool newVal);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("BADF77CD-ECCE-4B36-88FF-6A2804FFE307"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IScanControllerEventsV11
    {
        [DispId(1)]
        void EnhanceShurikenAnomalyDetectionOptionChanged([In] bool newVal);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("F3968E6D-3FD5-4707-A5A8-4E8C3C042062"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IScanControllerEventsV12
    {
        [DispId(1)]
        void EnableAMETestingModeOptionChanged([In] bool newVal);
    }
}
