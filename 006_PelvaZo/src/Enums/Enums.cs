/*
 * Declares the program's own UI choices as enums and constants nested in one static class: the
 * modal kinds of the three stacked modal regions, several tab sets, scan phase, status colour,
 * operating systems and dialog automation ids. Nothing here holds state or runs code. Each enum
 * member takes its numeric value from its position, starting at zero. Inserting or moving a member
 * therefore changes the value of every member after it, and the zero member is the value of any
 * field of that enum left unset.
 */
namespace PelvaZo.Enums;

/// <summary>
/// The program's own enums that its callers reach as Enums.Enums.X or through
/// "using static PelvaZo.Enums.Enums".
/// </summary>
public static class Enums
{
    /// <summary>
    /// The modal shown in MainWindowPrimaryModalRegion.
    /// </summary>
    public enum PrimaryModalType
    {
        /// <summary>
        /// About is 0 and WindowsFirewallControl, the last of 21 members, is 20. Adding a member
        /// between them shifts the value of every later member by one.
        /// </summary>
        About,
        AdvancedExploitProtectionSettings,
        AllowList,
        DetectionHistory,
        DetectionHistoryPanel,
        DeviceSummary,
        Help,
        NotificationCenter,
        PlayMode,
        ProtectedApplications,
        RealTimeProtection,
        Scanner,
        SecurityAdvisor,
        SettingsPage,
        SuppressNotificationsByApp,
        TamperProtection,
        TrustedAdvisor,
        VPNConnectionRules_Bypass,
        VPNConnectionRules_Require,
        VPNPanel,
        WindowsFirewallControl,
    }

    /// <summary>
    /// The modal shown in MainWindowSecondaryModalRegion, above a primary modal.
    /// </summary>
    public enum SecondaryModalType
    {
        /// <summary>
        /// Values run from 0 for ActivateProtection to 62 for WindowsFirewallControlEditRule, in
        /// declaration order.
        /// </summary>
        ActivateProtection,
        ActivateSubscription,
        ActivateWithMBCodeView,
        ActivationPage,
        ActivationResultFailed,
        AddDevices,
        AddException,
        AddVPNConnectionRule,
        AddWebsite,
        AdditionalDevicesNeeded,
        AdvancedScanner,
        Affiliate,
        AllowList_SelectType,
        AlternateDNS,
        BFPAdvancedSettings,
        CheckForUpdates,
        ClaimTrial,
        DeviceLimitExceeded,
        DetectionOverviewDetails,
        EditExclusion,
        EnterCredentials,
        ExclusionListApp,
        ExclusionListExport,
        ExclusionListFile,
        ExclusionListHash,
        ExclusionListWeb,
        FilesShred,
        HearLatestCybersecurity,
        LicenseActivation,
        LicenseTrialization,
        Login,
        ManageAlerts,
        MonthlySummary,
        NoDevicesAvailableOneOwned,
        OmniscanDfpVerifyEmail,
        OmniscanInfoModal,
        PlusTrialEnded,
        ProtectApplication,
        ProtectMoreDevices,
        RTPReport,
        SSOSignIn,
        ScanDetectionModal,
        ScanReport,
        ScheduleScan,
        ScheduleScanConfigure,
        ScheduleScanTimeDate,
        StaticContent,
        Subscription,
        SubscriptionExpired,
        SubscriptionInformation,
        TamperProtectionSetPassword,
        TrialActivationProgress,
        TrialAvailable,
        TrialConfirmation,
        TrialExtension,
        TrialInformation,
        TrustedAdvisorStatusDescription,
        UnifiedNavigationTeamsDialog,
        UpsellSurvey,
        WelcomeToPrivacyControls,
        WelcomeTutorial,
        WhatIsThis,
        WindowsFirewallControlEditRule,
    }

    /// <summary>
    /// The modal shown in MainWindowTertiaryModalRegion, above a secondary modal.
    /// </summary>
    public enum TertiaryModalType
    {
        /// <summary>
        /// WhatsNew is the only member. Being 0, it is also what an unset TertiaryModalType holds.
        /// </summary>
        WhatsNew,
    }

    public enum ScannerTab
    {
        /// <summary>
        /// ScanStatus is 0, so an unset ScannerTab means the status tab.
        /// </summary>
        ScanStatus,
        ScanScheduler,
        ScanReports,
    }

    public enum DetectionHistoryTab
    {
        QuarantinedItems,
        AllowList,
        History,
        DetectionOverview,
    }

    public enum PrivacyControlsTab
    {
        WindowsPrivacySettings,
        RemoteDesktopPrograms,
        WebcamMonitoring,
    }

    public enum WindowsFirewallControlTab
    {
        Overview,
        Logs,
        Rules,
    }

    /// <summary>
    /// The tabs of the firewall's customize-rule modal, by index.
    /// </summary>
    public enum CustomizeRuleTab
    {
        /// <summary>
        /// Settings is 0 and Advanced is 1, matching the tab index. Swapping these two lines would
        /// swap which tab each name selects.
        /// </summary>
        Settings,
        Advanced,
    }

    public enum SecurityAdvisorTab
    {
        ThisPc,
    }

    public enum ScanPhaseIndicator
    {
        /// <summary>
        /// Pending is 0, so a ScanPhaseIndicator that was never set reads as Pending.
        /// </summary>
        Pending,
        InProgress,
        Paused,
        Completed,
    }

    public enum StatusColor
    {
        Success,
        Info,
        Error,
    }

    public enum SupportedOS
    {
        Windows,
        Mac,
        Android,
        IOS,
    }

    /// <summary>
    /// The automation ids of dialogs, handed to a dialog as its "automationID" string.
    /// </summary>
    public static class DialogScreenAutomationIDs
    {
        /// <summary>
        /// These are strings, not enum members. Changing the text changes the id the dialog is
        /// found by in UI automation.
        /// </summary>
        public const string ScanError = "dialogScanError";
        public const string NotificationSilenced = "dialogNotificationSilenced";
        public const string SilentProtectionEnabled = "dialogSilentProtectionEnabled";
    }

    public enum CloseWelcomeNavigationType
    {
        /// <summary>
        /// Dashboard is the value WelcomeNavigator.CloseWelcomeFlow publishes with
        /// CloseWelcomeRegionEvent.
        /// </summary>
        Dashboard,
    }
}
