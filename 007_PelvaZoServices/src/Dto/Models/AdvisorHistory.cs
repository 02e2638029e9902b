/*
 * Holds one point-in-time snapshot of security advisor item states: a timestamp, which monitored
 * item changed, and one AdvisorItemState per monitored item. Every property is init-only, so a
 * later snapshot is a new instance, for example one made with a with-expression. The indexer lets
 * code that walks the MonitoredItem enum read each state without naming properties, for example to
 * compare two snapshots item by item. Record value equality covers all properties, Timestamp
 * included, so snapshots with identical states taken at different times are not equal.
 */
using System;
using PelvaZo.Core.SecurityAdvisorEnums;

namespace PelvaZo.Services.Dto.Models
{
    public record AdvisorHistory
    {
        /// <summary>
        /// Set to the current UTC time when the instance is constructed, unless an initializer
        /// supplies another value.
        /// </summary>
        public DateTime Timestamp { get; init; } = DateTime.UtcNow;

        /// <summary>
        /// If left unset, this holds the enum's zero value.
        /// </summary>
        public MonitoredItem ChangedItemType { get; init; }

        /// <summary>
        /// Each state property is a reference-type record that stays null unless initialized, so
        /// the indexer can return null.
        /// </summary>
        public AdvisorItemState WebProtection { get; init; }

        public AdvisorItemState MalwareProtection { get; init; }

        public AdvisorItemState RansomwareProtection { get; init; }

        public AdvisorItemState ExploitProtection { get; init; }

        public AdvisorItemState Firewall { get; init; }

        public AdvisorItemState Wifi { get; init; }

        public AdvisorItemState BruteForceProtection { get; init; }

        public AdvisorItemState TamperProtection { get; init; }

        public AdvisorItemState MBAutoUpdates { get; init; }

        public AdvisorItemState WindowsUpdates { get; init; }

        public AdvisorItemState RecentScans { get; init; }

        public AdvisorItemState ScheduledScans { get; init; }

        public AdvisorItemState BrowserGuard { get; init; }

        public AdvisorItemState DeviceUptime { get; init; }

        public AdvisorItemState StartupImpact { get; init; }

        public AdvisorItemState AntiVirusPrograms { get; init; }

        public AdvisorItemState UACSettings { get; init; }

        public AdvisorItemState DFPScan { get; init; }

        public AdvisorItemState IDTPActivation { get; init; }

        public AdvisorItemState WindowsPrivacySettings { get; init; }

        public AdvisorItemState RemoteDesktopPrograms { get; init; }

        public AdvisorItemState MonthlyScan { get; init; }

        public AdvisorItemState WebcamMonitoringEnable { get; init; }

        public AdvisorItemState WebcamMonitoring { get; init; }

        /// <summary>
        /// Maps each of the 24 listed MonitoredItem members to its property. Any other value, such
        /// as an out-of-range integer cast to the enum, throws InvalidOperationException. A new
        /// enum member needs both a property and an arm here, or reads of it will throw.
        /// </summary>
        public AdvisorItemState this[MonitoredItem monitoredItem] => monitoredItem switch
        {
            MonitoredItem.WebProtection => WebProtection,
            MonitoredItem.MalwareProtection => MalwareProtection,
            MonitoredItem.RansomwareProtection => RansomwareProtection,
            MonitoredItem.ExploitProtection => ExploitProtection,
            MonitoredItem.Firewall => Firewall,
            MonitoredItem.Wifi => Wifi,
            MonitoredItem.BruteForceProtection => BruteForceProtection,
            MonitoredItem.TamperProtection => TamperProtection,
            MonitoredItem.MBAutoUpdates => MBAutoUpdates,
            MonitoredItem.WindowsUpdates => WindowsUpdates,
            MonitoredItem.RecentScans => RecentScans,
            MonitoredItem.ScheduledScans => ScheduledScans,
            MonitoredItem.BrowserGuard => BrowserGuard,
            MonitoredItem.DeviceUptime => DeviceUptime,
            MonitoredItem.StartupImpact => StartupImpact,
            MonitoredItem.AntiVirusPrograms => AntiVirusPrograms,
            MonitoredItem.UACSettings => UACSettings,
            MonitoredItem.DFPScan => DFPScan,
            MonitoredItem.IDTPActivation => IDTPActivation,
            MonitoredItem.WindowsPrivacySettings => WindowsPrivacySettings,
            MonitoredItem.RemoteDesktopPrograms => RemoteDesktopPrograms,
            MonitoredItem.MonthlyScan => MonthlyScan,
            MonitoredItem.WebcamMonitoringEnable => WebcamMonitoringEnable,
            MonitoredItem.WebcamMonitoring => WebcamMonitoring,
            _ => throw new InvalidOperationException("We should not be here, please ensure all values of the enum have a corresponding return."),
        };
    }
}
