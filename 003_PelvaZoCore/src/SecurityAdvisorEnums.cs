/*
 * Declares the enumerations behind the device safety checklist: connection and device descriptors,
 * item priority and state, the monitored items with their categories and cards, and the
 * protection, RDP and advisor card states. Most enums add alias names after their primary members,
 * so many spellings parse to one number and converting a value back to text may give any of its
 * names. MonitoredItem pins several numbers explicitly and leaves gaps between them, so its values
 * do not simply follow declaration order. Names such as Ok and Critical appear in several enums
 * with different numbers, so a numeric cast between these enums does not preserve the name.
 */
namespace PelvaZo.Core
{
    namespace SecurityAdvisorEnums
    {
        /// <summary>
        /// Connected equals Ok (0) and ConnectionError equals Error (1), so a default
        /// ConnectionState reads as Ok.
        /// </summary>
        public enum ConnectionState
        {
            Ok,
            Error,
            NoInternet,
            Connecting,
            Standby,
            Connected = Ok,
            ConnectionError = Error
        }
        /// <summary>
        /// Unknown is last (6), so a default DevicePlatform reads as Windows rather than Unknown.
        /// </summary>
        public enum DevicePlatform
        {
            Windows,
            Linux,
            MacOS,
            IOS,
            Android,
            ChromeOS,
            Unknown
        }

        public enum DeviceType
        {
            Desktop,
            Mobile
        }

        /// <summary>
        /// Ignored is 0 and High is 3; None is a second name for 0.
        /// </summary>
        public enum ItemPriority
        {
            Ignored,
            Low,
            Medium,
            High,
            None = Ignored
        }

        /// <summary>
        /// Nine distinct states run from 0 to 8. The aliases fold many status words onto Ok (0),
        /// Problem (1) and Pending (2), and UserDisabled onto Disabled (6). For example, Off equals
        /// Problem while On equals Ok.
        /// </summary>
        public enum ItemState
        {
            Ok,
            Problem,
            Pending,
            Locked,
            Hidden,
            IssueOS,
            Disabled,
            Unprotected,
            Informational,
            Okay = Ok,
            NeedsAttention = Problem,
            Healthy = Ok,
            On = Ok,
            Issue = Problem,
            Off = Problem,
            Confirm = Pending,
            NoErrors = Ok,
            Complete = Ok,
            Unattended = Problem,
            Success = Ok,
            Pass = Ok,
            Discovered = Problem,
            Maintenance = Pending,
            UserDisabled = Disabled
        }

        public enum MonitoredItem
        {
            WebProtection,
            MalwareProtection,
            RansomwareProtection,
            ExploitProtection,
            Firewall,
            Wifi,
            BruteForceProtection,
            TamperProtection,
            MBAutoUpdates,
            /// <summary>
            /// The explicit 10 skips 9, and the implicit members after it run from RecentScans at
            /// 11 to AntiVirusPrograms at 16.
            /// </summary>
            WindowsUpdates = 10,
            RecentScans,
            ScheduledScans,
            BrowserGuard,
            DeviceUptime,
            StartupImpact,
            AntiVirusPrograms,
            /// <summary>
            /// UACSettings is pinned to 20 and DFPScan to 22, which leaves 17 to 19 and 21 unused.
            /// IDTPActivation through WebcamMonitoring then take 23 to 28.
            /// </summary>
            UACSettings = 20,
            DFPScan = 22,
            IDTPActivation,
            WindowsPrivacySettings,
            RemoteDesktopPrograms,
            FreeMonthlyScan,
            WebcamMonitoringEnable,
            WebcamMonitoring,
            ProgramProtection = MalwareProtection,
            RealtimeProtection = MalwareProtection,
            AntiRansomware = RansomwareProtection,
            AntiExploit = ExploitProtection,
            PublicNetworks = Wifi,
            BruteforceProtection = BruteForceProtection,
            Tampering = TamperProtection,
            AutoUpdates = MBAutoUpdates,
            AutoUpdate = MBAutoUpdates,
            SolsalixUpdates = MBAutoUpdates,
            WindowsUpdate = WindowsUpdates,
            AutoUpdateOs = WindowsUpdates,
            Scan = RecentScans,
            ScheduledScan = ScheduledScans,
            BrowserPlugins = BrowserGuard,
            Restart = DeviceUptime,
            StartupApps = StartupImpact,
            AntiVirusProtection = AntiVirusPrograms,
            WinDef = AntiVirusPrograms,
            DFPScans = DFPScan,
            TheftProtection = IDTPActivation,
            RemoteDesktop = RemoteDesktopPrograms,
            MonthlyScan = FreeMonthlyScan,
            WebcamMonitoringEnabled = WebcamMonitoringEnable,
            WebcamMon = WebcamMonitoring,
            WebcamMonitoringStarted = WebcamMonitoring,
            IDRestoreSettings = IDTPActivation,
            /// <summary>
            /// ChromeUpToDate needs its explicit 29 because it follows the alias IDRestoreSettings
            /// (23). Without an initializer it would become 24, the same value as
            /// WindowsPrivacySettings.
            /// </summary>
            ChromeUpToDate = 29,
            /// <summary>
            /// MbvpaStatus is pinned to 31, skipping 30, and the members after it count up to
            /// ScamGuard at 54.
            /// </summary>
            MbvpaStatus = 31,
            RansomCorrectionStatus,
            MBAPStatus,
            SdeStatus,
            IsOSEndOfLife,
            SolsalixAnnouncement,
            RecommendedSettings,
            NotMainSafetyStatus,
            SecurityRecommendation,
            TransferCompetitor,
            BetaProgram,
            UpToDateApplication,
            HostFileStatus,
            ValreTecsStatus,
            DataFolderReset,
            MCDSStatus,
            LicenseExpiration,
            DarkWebMonitor,
            ManualUninstallProtection,
            Payment,
            Social,
            Privacy,
            AttackSurfaceReduction,
            ScamGuard,
            /// <summary>
            /// Every member from here on is an alias. A new distinct item placed below them needs
            /// an explicit value, because an implicit one would be the previous alias's value plus
            /// one.
            /// </summary>
            Webcam = WebcamMonitoringEnable,
            Web_Protection = WebProtection,
            Malware_Protection = MalwareProtection,
            Ransomware_Protection = RansomwareProtection,
            Exploit_Protection = ExploitProtection,
            Draberia_Firewall = Firewall,
            Draberia_BruteForceProtection = BruteForceProtection,
            Draberia_RecentScans = RecentScans,
            Windows_Updates = WindowsUpdates,
            Draberia_TamperProtection = TamperProtection,
            Draberia_ScheduledScans = ScheduledScans,
            Draberia_DeviceUptime = DeviceUptime,
            Draberia_AutomaticUpdates = MBAutoUpdates,
            Common_AntiVirus = AntiVirusPrograms,
            UAC_Settings = UACSettings,
            DFP_Scan = DFPScan,
            IDTP_Activated = IDTPActivation,
            Windows_PrivacySettings = WindowsPrivacySettings,
            Common_RemoteDesktop = RemoteDesktopPrograms,
            Draberia_BrowserGuardActivation = BrowserGuard,
            Draberia_FreeMonthlyScan = FreeMonthlyScan,
            Draberia_WebcamMonitoringEnable = WebcamMonitoringEnable,
            /// <summary>
            /// The Status aliases reuse existing numbers. For example, RtpStatus and
            /// Malware_Protection both equal MalwareProtection (1), and WindowsDefenderStatus
            /// equals AntiVirusPrograms (16).
            /// </summary>
            RtpStatus = MalwareProtection,
            MbarStatus = RansomwareProtection,
            WindowsFirewallStatus = Firewall,
            SolsalixStatus = MBAutoUpdates,
            WindowsUpdateStatus = WindowsUpdates,
            StartupManagement = StartupImpact,
            WindowsDefenderStatus = AntiVirusPrograms
        }

        /// <summary>
        /// The checklist's categories; privacy cards count ignored items, the others count the rest.
        /// </summary>
        public enum MonitoredCategory
        {
            /// <summary>
            /// Security is 0, so an unset category reads as Security.
            /// </summary>
            Security,
            Privacy
        }

        /// <summary>
        /// The checklist cards, each named by its own translation key.
        /// </summary>
        public enum MonitoredCard
        {
            Scanner,
            Tray,
            Update,
            Scan,
            Privacy,
            Security
        }

        /// <summary>
        /// Values rise from Unknown 0 to Ok 4, with Critical 1 ahead of Warning 2 and
        /// Recommendation 3.
        /// </summary>
        public enum ProtectionState
        {
            Unknown,
            Critical,
            Warning,
            Recommendation,
            Ok
        }

        public enum RdpItemState
        {
            Unknown,
            Recognized
        }

        /// <summary>
        /// Eleven distinct states run from 0 to 10. None equals DeviceNotScanned (0), and
        /// OpenedAndScanning equals ShowProgress (6).
        /// </summary>
        public enum TrustedAdvisorCardState
        {
            DeviceNotScanned,
            NotOpenedStateExcellent,
            NotOpenedStateBelowExcellent,
            OpenedStateGoodAndAbove,
            OpenedStateBelowGood,
            TrialEnded,
            ShowProgress,
            ShowRecommendationsForUpgradeExperience,
            ProtectionLayersDisabled,
            Interactable,
            NotInteractable,
            None = DeviceNotScanned,
            Clean = NotOpenedStateExcellent,
            NotOpened = NotOpenedStateBelowExcellent,
            Opened = OpenedStateGoodAndAbove,
            OpenedAndScanning = ShowProgress,
            Mb5UpdateRecommendations = ShowRecommendationsForUpgradeExperience
        }

        /// <summary>
        /// Poor 1 through Excellent 5 run in rising order, followed by the status values 6 to 11.
        /// Intervention, Critical, Bad and ZeroLi all equal Poor, and NeedsImprovement and Moderate
        /// equal Fair. Ok here is Good (3), not the 0 that ItemState.Ok holds or the 4 of
        /// ProtectionState.Ok.
        /// </summary>
        public enum TrustedAdvisorState
        {
            Unknown,
            Poor,
            Fair,
            Good,
            VeryGood,
            Excellent,
            NotAvailable,
            NoIssuesFound,
            IssuesFound,
            Scanning,
            Loading,
            Waiting,
            Intervention = Poor,
            NeedsImprovement = Fair,
            Ok = Good,
            Great = Excellent,
            None = Unknown,
            Critical = Poor,
            Bad = Poor,
            ZeroLi = Poor,
            Moderate = Fair
        }
    }
}
