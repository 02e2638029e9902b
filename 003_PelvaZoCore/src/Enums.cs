/*
 * Declares the UI layer's enumerations: navigation pages and states, exit codes, product and
 * protection identifiers, themes, open and close reasons, settings, identity and welcome pages,
 * renewal dialog stages, exclusion kinds and automation commands. Many enums end with alias
 * members that reuse an earlier member's value, so several names share one number. Equality checks
 * and switch statements cannot tell aliases apart, and two case labels for the same value will not
 * compile. Converting such a value back to text may return any of its names. System.ComponentModel
 * supplies the Description attributes on the renewal dialog stages.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace PelvaZo.Core
{
    namespace Enums
    {
        /// <summary>
        /// Dashboard is 0, so Home, as its alias, is also what an unset MainNavigationPage field
        /// reads as.
        /// </summary>
        public enum MainNavigationPage
        {
            Dashboard,
            Omniscan,
            Identity,
            Settings,
            Tools,
            PrivacyControls,
            ScamGuard,
            MySubscription,
            Home = Dashboard
        }

        public enum ApplicationType
        {
            RemoteDesktop,
        }

        /// <summary>
        /// The primary codes are pinned to 0 through 6, so reordering the members does not change
        /// their numbers. The three aliases reuse 3, 5 and 6; for example, ServiceStopped and
        /// ServiceStopping are both 3.
        /// </summary>
        public enum ExitCodes
        {
            SecondInstance = 0,
            ServiceNotFound = 1,
            TrayExitConfirmed = 2,
            ServiceStopping = 3,
            Restart = 4,
            ServiceRequestedShutdownUI = 5,
            SecondInstancePipeError = 6,
            ServiceStopped = ServiceStopping,
            ShutdownUI = ServiceRequestedShutdownUI,
            HelperApp = SecondInstancePipeError
        }

        /// <summary>
        /// Unknown is pinned to 0, so a default or unset value reads as Unknown rather than as a
        /// real product.
        /// </summary>
        public enum MBProduct
        {
            Unknown = 0,
            BrowserGuard = 1,
            VpnPrivacy = 2
        }

        /// <summary>
        /// There are six distinct values, MWAC 0 through Scan 5, and every later member is an
        /// alias. For example, Website and ExploitProtectionForBrowsers both equal MWAC (0), and
        /// RDP equals BFP (4).
        /// </summary>
        public enum ProtectionControllerType
        {
            MWAC,
            RTP,
            ARW,
            AE,
            BFP,
            Scan,
            Website = MWAC,
            ExploitProtectionForBrowsers = MWAC,
            Malware = RTP,
            RemediationProtection = RTP,
            Ransomware = ARW,
            ApplicationRemovalWindow = ARW,
            Exploit = AE,
            ApplicationExploitProtection = AE,
            RDP = BFP,
            Scanner = Scan
        }

        public enum Theme
        {
            Light, Dark
        }

        /// <summary>
        /// System is 2 and SystemDefault is a second name for it; Legacy is 3.
        /// </summary>
        public enum SettingsDisplayTheme
        {
            Light, Dark, System, Legacy,
            SystemDefault = System
        }

        public enum NotificationMenuOption
        {
            OpenSolsalix,
            OpenNotificationSettings,
        }

        public enum TooltipIcon
        {
            None,
            Info,
            Warning,
            Error
        }

        /// <summary>
        /// Closed through OmniscanUpsell take implicit values 0 to 38, and every member after them
        /// is an alias. A new distinct state belongs before the alias block: placed after an alias
        /// without an initializer, it would take that alias's value plus one and could collide with
        /// an existing state.
        /// </summary>
        public enum NavigationState
        {
            Closed,
            ScanSelect,
            ScanProgress,
            ScanResults,
            ScanThreats,
            ScanScheduler,
            ScanReports,
            QuarantinedItems,
            AllowList,
            DetectionHistory,
            DetectionOverview,
            TrustedAdvisorThisPC,
            IdentityDetails,
            IdentityEmailEntry,
            IdentityScanInProgress,
            IdentityScanFailed,
            IdentityScanResults,
            NotificationCenterNotifications,
            NotificationCenterWhatsNew,
            WindowsFirewallControlOverview,
            WindowsFirewallControlLogs,
            WindowsFirewallControlRules,
            WindowsFirewallControlCustomizeStandardRule,
            WindowsFirewallControlCustomizeAdvancedRule,
            WelcomeStart,
            WelcomeKeepProtected,
            WelcomeToDraberia,
            WelcomeTrialActivationResults,
            FreeWizardBegin,
            FreeWizardStep1,
            FreeWizardStep2,
            FreeWizardStep3,
            FreeWizardStep4,
            OmniscanStart,
            OmniscanScanProgress,
            OmniscanThreatScanResults,
            OmniscanDFPScanResults,
            OmniscanAdvisorScanResults,
            OmniscanUpsell,
            /// <summary>
            /// QuarantineItemsList and DetectionHistoryQuarantineList both resolve to
            /// QuarantinedItems (7), so code that receives either name sees the same state.
            /// </summary>
            QuarantineItemsList = QuarantinedItems,
            AllowListItems = AllowList,
            DetectionHistoryOverview = DetectionOverview,
            // The detection history panel's tabs.
            DetectionHistoryQuarantineList = QuarantinedItems,
            AllowlistPanel = AllowList,
            DetectionHistoryEventList = DetectionHistory,
            DetectionHistoryDetectionPanel = DetectionOverview,
            TrustedAdvisorThisPc = TrustedAdvisorThisPC,
            IdentityScanError = IdentityScanFailed,
            NotificationCenter = NotificationCenterNotifications,
            WhatsNewHistory = NotificationCenterWhatsNew,
            // The notification center's tabs: the notices and the what's new history.
            Home = NotificationCenterNotifications,
            Configuration = NotificationCenterWhatsNew,
            CustomizeRuleSettings = WindowsFirewallControlCustomizeStandardRule,
            AdvancedCustomizeRuleSettings = WindowsFirewallControlCustomizeAdvancedRule,
            OmniscanIdentityScanResults = OmniscanDFPScanResults,
            OmniscanBuyNow = OmniscanUpsell,
            // The empty root of a region's graph is that region's Closed entry (WarningPanel and Hidden:
            // the ones the detection history panel and the notification center leave their regions to).
            MainScanner = Closed,
            MainDetectionHistory = Closed,
            WarningPanel = Closed,
            MainNotificationCenter = Closed,
            Hidden = Closed,
            MainWindowsFirewallControl = Closed,
            MainOmniscan = Closed,
            TrustedAdvisor = Closed,
            CustomizeRule = Closed
        }

        /// <summary>
        /// Details is 0 and None is 5, so a default IdentityPage reads as Details, not None.
        /// </summary>
        public enum IdentityPage
        {
            Details,
            EmailEntry,
            ScanInProgress,
            ScanFailed,
            ScanResults,
            None,
            Marketing,
            PrivacyControls,
            Home = Details,
            Dashboard = Details,
            Overview = Details,
            ScanError = ScanFailed,
            DataBreach = ScanResults,
            // The page the e-mail verification hands its access token to.
            TangoWelcome = ScanInProgress
        }

        public enum VPNPauseType
        {
            Pause15Mins,
            Pause30Mins,
            Pause1Hour
        }

        /// <summary>
        /// There are eight distinct reasons, 0 to 7, and the six trailing names are aliases. For
        /// example, ContextMenu equals OpenedByContextMenuScan (6) and TrayOptionMenu equals
        /// OpenedByTray (0).
        /// </summary>
        public enum OpenReason
        {
            OpenedByTray,
            OpenedByNotification,
            OpenedByShortcut,
            OpenedByAppInitialization,
            OpenedByTamperProtection,
            OpenedByIrisHtmlNotification,
            OpenedByContextMenuScan,
            OpenedByAssistant,
            Initialization = OpenedByAppInitialization,
            Automation = OpenedByAssistant,
            ArgumentsInvocation = OpenedByShortcut,
            Notification = OpenedByNotification,
            ContextMenu = OpenedByContextMenuScan,
            TrayOptionMenu = OpenedByTray
        }

        public enum CloseReason
        {
            ClosedByTray,
            ClosedByXOrAltF4,
            ClosedByGameModeApp
        }

        /// <summary>
        /// Five values run from 0 to 4. Vpn, VPN and VPNSettings all equal 3, so parsing any of
        /// those spellings gives the same page.
        /// </summary>
        public enum SettingsPage
        {
            General,
            ScanAndDetections,
            Protection,
            VPN,
            Notification,
            Main = General,
            GeneralSettings = General,
            Scan = ScanAndDetections,
            Antivirus = Protection,
            Vpn = VPN,
            VPNSettings = VPN,
            Notifications = Notification
        }

        /// <summary>
        /// Description text is attached only to the five primary fields. Reflection on an alias's
        /// own field finds no DescriptionAttribute, and a lookup that starts from the value's name
        /// may reach either field, depending on which name the runtime returns.
        /// </summary>
        public enum AutoRenewFailedDialogType
        {
            [Description("3-Weeks-Remaining")]
            ProtectionEndingInThreeWeeks,
            [Description("2-Weeks-Remaining")]
            ProtectionEndingInTwoWeeks,
            [Description("1-Week-Remaining")]
            ProtectionEndingInOneWeek,
            [Description("Last-Day")]
            ProtectionEndingTomorrow,
            [Description("Subscription-Expired")]
            ProtectionEndsToday,
            /// <summary>
            /// Each alias equals the primary at the same position. For example, ExpirationOccurred
            /// is 0 and OneDayExpiring is 4.
            /// </summary>
            ExpirationOccurred = ProtectionEndingInThreeWeeks,
            ExpiredGracePeriod = ProtectionEndingInTwoWeeks,
            OneWeekExpiring = ProtectionEndingInOneWeek,
            TwoDayExpiring = ProtectionEndingTomorrow,
            OneDayExpiring = ProtectionEndsToday
        }

        /// <summary>
        /// Each member also exists in NavigationState with a Welcome prefix, apart from
        /// WelcomeToDraberia, which keeps its name unchanged there.
        /// </summary>
        public enum WelcomePage
        {
            /// <summary>
            /// Start through TrialActivationResults are 0 to 3, while their Welcome counterparts in
            /// NavigationState are 24 to 27. A numeric cast between the two enums therefore does
            /// not map them; for example, casting Start gives NavigationState.Closed.
            /// </summary>
            Start,
            KeepProtected,
            WelcomeToDraberia,
            TrialActivationResults,
            EmailCollection,
            SignIn,
            Subscribe
        }

        /// <summary>
        /// Only two values exist, Free 0 and Trial 1. Premium, Asked and PremiumWelcome all read as
        /// Trial, and Welcome reads as Free.
        /// </summary>
        public enum EmailCollectionPath
        {
            Free,
            Trial,
            Premium = Trial,
            Asked = Trial,
            PremiumWelcome = Trial,
            Welcome = Free
        }

        public enum DurationType
        {
            Minutes,
            Hours,
            Days
        }

        /// <summary>
        /// Seventeen distinct kinds run from File 0 to PreventInjectionCommand 16. Website and
        /// WEBSITE differ only in case and both equal Domain (2), so a case-insensitive parse of
        /// "website" gives 2 either way. TrustedWebsite and WEBSITE_IP equal IP (3).
        /// </summary>
        public enum CommonExclusionType
        {
            File,
            FolderOrPath,
            Domain,
            IP,
            Application,
            WebProcess,
            Exploit,
            Hash,
            RegKey,
            RegValue,
            Unsupported,
            ExecStackingCode,
            ExecNonImageMem,
            Wildcard,
            Extension,
            ProtectCommand,
            PreventInjectionCommand,
            Directory = FolderOrPath,
            Folder = FolderOrPath,
            FileFolder = FolderOrPath,
            Website = Domain,
            WEBSITE = Domain,
            TrustedDomain = Domain,
            Ip = IP,
            TrustedWebsite = IP,
            WEBSITE_IP = IP,
            TrustedApplication = Application,
            Process = Application,
            ApplicationWebProcess = WebProcess,
            Other = Unsupported,
            UNKNOWN = Unsupported
        }

        /// <summary>
        /// CheckBox is an alias of Toggle (1), so a checkbox action is indistinguishable from a
        /// toggle action by value.
        /// </summary>
        public enum UIActionControlType
        {
            Button,
            Toggle,
            Dropdown,
            CheckBox = Toggle
        }

        /// <summary>
        /// The 44 distinct commands take values 0 to 43 in declared order, ending with
        /// NotificationDialogInteraction. Every member after it reuses one of those values.
        /// </summary>
        public enum AutomationCommand
        {
            AddExclusion,
            AddScheduledScan,
            ContextScan,
            HyperScan,
            ShowActivation,
            ShowDashboard,
            ShowExclusions,
            ShowGlobalStats,
            ShowInAppCart,
            ShowIrisPopupFromTray,
            ShowProtection,
            ShowQuarantine,
            ShowReports,
            ShowResults,
            ShowScanPage,
            ShowScanScheduler,
            ShowSettings,
            ShowSummary,
            ShowTrialSummary,
            ShowVpnPanel,
            ThreatScan,
            Activate,
            ActivateSSO,
            ShowNotification,
            ShowIdentity,
            ShowPrivacyControls,
            ShowScamGuard,
            ShowRequireVpnSettings,
            ShowBypassVpnSettings,
            SecondInstancePipeError,
            ShowWindowsFirewallControl,
            ShowWFCOverview,
            ShowWFCLogs,
            ShowWFCRules,
            ShowMonthlySummary,
            ShowTray,
            LicenseCheck,
            ShowNotificationSettings,
            SwitchToSilentProtection,
            SilenceNotifications,
            OpenQuarantineFilterSearch,
            OpenLocalPUPSettings,
            OpenTopLevelPageFilterSearch,
            NotificationDialogInteraction,
            /// <summary>
            /// PipeError and ErrorPELVAZOSecondInstancePipeError both equal SecondInstancePipeError
            /// (29).
            /// </summary>
            PipeError = SecondInstancePipeError,
            ErrorPELVAZOSecondInstancePipeError = SecondInstancePipeError,
            AddAllowList = AddExclusion,
            /// <summary>
            /// QuickScan and StartQuickScan resolve to HyperScan (3), and StartFullScan resolves to
            /// ThreatScan (20).
            /// </summary>
            QuickScan = HyperScan,
            StartQuickScan = HyperScan,
            StartFullScan = ThreatScan,
            Trial = ShowActivation,
            Dashboard = ShowDashboard,
            ManageAllowList = ShowExclusions,
            DeviceInfo = ShowGlobalStats,
            Detections = ShowIrisPopupFromTray,
            History = ShowProtection,
            History_QuarantinedItems = ShowQuarantine,
            History_ScanReports = ShowReports,
            History_ScanResults = ShowResults,
            History_ScanScheduler = ShowScanPage,
            History_ScheduledScans = ShowScanScheduler,
            Settings = ShowSettings,
            Summary = ShowSummary,
            TrialSummary = ShowTrialSummary,
            VPN = ShowVpnPanel,
            SSOActivate = ActivateSSO,
            Notification = ShowNotification,
            Identity = ShowIdentity,
            WindowsPrivacySettings = ShowPrivacyControls,
            ScamGuard = ShowScamGuard,
            VPNConnectionRules_Require = ShowRequireVpnSettings,
            VPNConnectionRules_Bypass = ShowBypassVpnSettings,
            /// <summary>
            /// Each alias takes exactly the value named on its right, so the text of the alias
            /// alone does not decide the command. For example, WindowsFirewallLogs parses to
            /// ShowWFCOverview (31) and WindowsFirewallTools parses to ShowWFCRules (33).
            /// </summary>
            WindowsFirewallOverview = ShowWindowsFirewallControl,
            WindowsFirewallLogs = ShowWFCOverview,
            WindowsFirewallRules = ShowWFCLogs,
            WindowsFirewallTools = ShowWFCRules,
            MonthlySummary = ShowMonthlySummary,
            TrayMenu = ShowTray,
            ActivateLicense = LicenseCheck,
            NotificationSettings = ShowNotificationSettings,
            ActivateSilentProtection = SwitchToSilentProtection
        }
    }
}
