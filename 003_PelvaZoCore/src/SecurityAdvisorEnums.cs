namespace PelvaZo.Core
{
    namespace SecurityAdvisorEnums
    {
        public enum ConnectionState
        {
            Ok,
            Error,
            NoInternet,
            Connecting
        }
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
        /// Order is significant: Ignored is 0 and High is 3, so numeric comparison ranks priority.
        /// </summary>
        public enum ItemPriority
        {
            Ignored,
            Low,
            Medium,
            High
        }

        public enum ItemState
        {
            Ok,
            Problem,
            Pending,
            Locked,
            Hidden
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
            /// Explicit values leave gaps (9, 17 to 19, 21), so the numbers are fixed and may be
            /// stored or sent; keep existing ones unchanged and never reuse a gap by accident.
            /// </summary>
            WindowsUpdates = 10,
            RecentScans,
            ScheduledScans,
            BrowserGuard,
            DeviceUptime,
            StartupImpact,
            AntiVirusPrograms,
            UACSettings = 20,
            /// <summary>
            /// Restarts at 22, so IDTPActivation is 23 and WebcamMonitoring ends at 28.
            /// </summary>
            DFPScan = 22,
            IDTPActivation,
            WindowsPrivacySettings,
            RemoteDesktopPrograms,
            FreeMonthlyScan,
            WebcamMonitoringEnable,
            WebcamMonitoring
        }

        /// <summary>
        /// Unknown is 0, the default; the rest go from worst to best, so a higher value means
        /// better protection.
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

        public enum TrustedAdvisorCardState
        {
            DeviceNotScanned,
            NotOpenedStateExcellent,
            NotOpenedStateBelowExcellent,
            OpenedStateGoodAndAbove,
            OpenedStateBelowGood,
            TrialEnded,
            ShowProgress,
            ShowRecommendationsForUpgradeExperience
        }

        /// <summary>
        /// Unknown is 0; Poor through Excellent rise with the score, so numeric comparison orders
        /// ratings.
        /// </summary>
        public enum TrustedAdvisorState
        {
            Unknown,
            Poor,
            Fair,
            Good,
            VeryGood,
            Excellent
        }
    }
}
