/*
 * Models one monitored security check as a bindable row that can be sorted. The row holds a
 * MonitoredItem type, an ItemState and an ignored flag. Description and Information are rebuilt
 * from these three values, and ButtonAction from the type alone, by picking translation keys
 * through GetTranslation. Setting Type, State or Ignored raises change notifications for the text
 * built from them, so bound views refresh. Ordinal fixes where each type appears when a list is
 * sorted through CompareTo. The constructor wraps the caller's resolve action so ResolveInProgress
 * is true only while that action runs.
 */
using PelvaZo.Core.SecurityAdvisorEnums;
using Prism.Mvvm;
using System;

namespace PelvaZo.Services
{
    /// <summary>
    /// Sorting compares Ordinal only, so two items of the same type compare as equal.
    /// </summary>
    public class SecurityAdvisorItem : BindableBase, IComparable
    {
        private MonitoredItem _type;
        private ItemState _state;
        private bool _ignored;
        private bool _resolveInProgress;

        /// <summary>
        /// A new item starts with State Ok and not ignored. updateItem is stored unchanged.
        /// ResolveItem wraps resolveItemAction: it sets ResolveInProgress to true, runs the action
        /// synchronously, then resets the flag in the finally block. An exception from the action
        /// still clears the flag and then propagates to the caller. A null action only toggles the
        /// flag. Work that the action starts but does not finish before returning is not covered by
        /// the flag.
        /// </summary>
        public SecurityAdvisorItem(MonitoredItem type, Action<SecurityAdvisorItem> updateItem, Action resolveItemAction)
        {
            Type = type;
            State = ItemState.Ok;
            Ignored = false;
            UpdateItem = updateItem;
            ResolveItem = () =>
            {
                try
                {
                    ResolveInProgress = true;
                    resolveItemAction?.Invoke();
                }
                finally
                {
                    ResolveInProgress = false;
                }
            };
        }

        /// <summary>
        /// Returns a negative number, zero or a positive number by comparing Ordinal values. For
        /// example, WebProtection (1) against Firewall (6) gives a negative result, so
        /// WebProtection sorts first. Any other object, including null, returns 1, which places
        /// this item after it. An item whose type has no Ordinal mapping throws
        /// NotImplementedException here.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is SecurityAdvisorItem)
            {
                var securityAdvisorItem = (SecurityAdvisorItem)obj;
                return Ordinal.CompareTo(securityAdvisorItem.Ordinal);
            }
            return 1;
        }

        /// <summary>
        /// Stored for callers to invoke with this item; nothing in this class calls it.
        /// </summary>
        public Action<SecurityAdvisorItem> UpdateItem { get; }

        public Action ResolveItem { get; }

        /// <summary>
        /// Description, Information and ButtonAction all switch on _type, so each gets its own
        /// notification after the type changes.
        /// </summary>
        public MonitoredItem Type
        {
            get => _type;
            set
            {
                // SetProperty notifies for Type only when the value actually changes. The three
                // dependent notifications below are raised on every assignment, even an unchanged
                // one.
                SetProperty(ref _type, value);
                RaisePropertyChanged(nameof(ButtonAction));
                RaisePropertyChanged(nameof(Information));
                RaisePropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// Only Description and Information depend on the state. ButtonAction does not depend on
        /// it, so it gets no notification here.
        /// </summary>
        public ItemState State
        {
            get => _state;
            set
            {
                SetProperty(ref _state, value);
                RaisePropertyChanged(nameof(Description));
                RaisePropertyChanged(nameof(Information));
            }
        }

        /// <summary>
        /// Each case passes GetTranslation three keys: ok, problem and ignored. Types with no case
        /// here return an empty string: WindowsUpdates, IDRestoreSettings, RemoteDesktopPrograms
        /// and WebcamMonitoringStarted. StartupApps passes the same key three times, so its text
        /// never changes with state or the ignored flag. For example, Wifi in the Problem state and
        /// not ignored reads "WifiNotSecure".
        /// </summary>
        public virtual string Description
        {
            get
            {
                return _type
                    switch
                    {
                        MonitoredItem.WebProtection => GetTranslation(_state, _ignored, "WebProtectionOn", "WebProtectionOff", "WebProtectionIgnored"),
                        MonitoredItem.ProgramProtection => GetTranslation(_state, _ignored, "MalwareProtectionOn", "MalwareProtectionOff", "TrayMalwareProtection"),
                        MonitoredItem.RansomwareProtection => GetTranslation(_state, _ignored, "RansomwareProtectionOn", "RansomwareProtectionOff", "RansomwareProtectionIgnored"),
                        MonitoredItem.ExploitProtection => GetTranslation(_state, _ignored, "ExploitProtectionOn", "ExploitProtectionOff", "TrayExploitProtection"),
                        MonitoredItem.AntiVirusProtection => GetTranslation(_state, _ignored, "AntiVirusProtectionOn", "AntiVirusProtectionOff", "AntiVirusProtectionIgnored"),
                        MonitoredItem.Firewall => GetTranslation(_state, _ignored, "FirewallOn", "FirewallOff", "FirewallIgnored"),
                        MonitoredItem.Wifi => GetTranslation(_state, _ignored, "WifiSecure", "WifiNotSecure", "WifiIgnored"),
                        MonitoredItem.BruteforceProtection => GetTranslation(_state, _ignored, "BruteForceProtectionOn", "BruteForceProtectionOff", "BruteForceProtection"),
                        MonitoredItem.TamperProtection => GetTranslation(_state, _ignored, "TamperProtectionOn", "TamperProtectionOff", "TamperProtectionIgnored"),
                        MonitoredItem.AutoUpdates => GetTranslation(_state, _ignored, "MBAutoUpdatesOn", "MBAutoUpdatesOff", "MBAutoUpdatesIgnored"),
                        MonitoredItem.RecentScans => GetTranslation(_state, _ignored, "RecentScansOk", "RecentScansNotOk", "NoRecentScans"),
                        MonitoredItem.ScheduledScans => GetTranslation(_state, _ignored, "ScheduledScansOk", "ScheduledScansNotOk", "ScheduledScansIgnored"),
                        MonitoredItem.BrowserPlugins => GetTranslation(_state, _ignored, "BrowserGuardOk", "InstallBrowserGuard", "BrowserGuard"),
                        MonitoredItem.Restart => GetTranslation(_state, _ignored, "DeviceUptimeOk", "DeviceUptimeNotOk", "Restart"),
                        MonitoredItem.StartupApps => GetTranslation(_state, _ignored, "StartupImpactTitle", "StartupImpactTitle", "StartupImpactTitle"),
                        MonitoredItem.UACSettings => GetTranslation(_state, _ignored, "UACSettingsOk", "UACSettingsNotOk", "UACSettingsIgnored"),
                        MonitoredItem.DFPScans => GetTranslation(_state, _ignored, "DFPScanOk", "DFPScanNotOk", "DFPScanIgnored"),
                        MonitoredItem.WindowsPrivacySettings => GetTranslation(_state, _ignored, "WindowsPrivacySettingsOk", "WindowsPrivacySettingsNotOk", "WindowsPrivacySettingsIgnored"),
                        MonitoredItem.MonthlyScan => GetTranslation(_state, _ignored, "MonthlyScanOk", "MonthlyScanNotOk", "MonthlyScanIgnored"),
                        MonitoredItem.WebcamMonitoringEnabled => GetTranslation(_state, _ignored, "WebcamMonitoringEnableOk", "WebcamMonitoringEnableNotOk", "WebcamMonitoringEnableIgnored"),
                        _ => string.Empty
                    };
            }
        }

        /// <summary>
        /// Uses the same three-key scheme as Description, but covers more types. Only
        /// IDRestoreSettings, and any type not listed, falls through to an empty string.
        /// StartupApps again uses one key for every state.
        /// </summary>
        public virtual string Information
        {
            get
            {
                return _type
                    switch
                    {
                        MonitoredItem.WebProtection => GetTranslation(_state, _ignored, "WebProtectionInformationOn", "WebProtectionInformationOff", "WebProtectionInformationIgnored"),
                        MonitoredItem.ProgramProtection => GetTranslation(_state, _ignored, "MalwareProtectionInformationOn", "MalwareProtectionInformationOff", "MalwareProtectionInformationIgnored"),
                        MonitoredItem.RansomwareProtection => GetTranslation(_state, _ignored, "RansomwareProtectionInformationOn", "RansomwareProtectionInformationOff", "RansomwareProtectionInformationIgnored"),
                        MonitoredItem.ExploitProtection => GetTranslation(_state, _ignored, "ExploitProtectionInformationOn", "ExploitProtectionInformationOff", "ExploitProtectionInformationIgnored"),
                        MonitoredItem.AntiVirusProtection => GetTranslation(_state, _ignored, "AntiVirusProtectionInformationOn", "AntiVirusProtectionInformationOff", "AntiVirusProtectionInformationIgnored"),
                        MonitoredItem.Firewall => GetTranslation(_state, _ignored, "FirewallInformationOn", "FirewallInformationOff", "FirewallInformationIgnored"),
                        MonitoredItem.Wifi => GetTranslation(_state, _ignored, "WifiInformationSecure", "WifiInformationNotSecure", "WifiInformationIgnored"),
                        MonitoredItem.BruteforceProtection => GetTranslation(_state, _ignored, "BruteForceProtectionInformationOn", "BruteForceProtectionInformationOff", "BruteForceProtectionInformationIgnored"),
                        MonitoredItem.TamperProtection => GetTranslation(_state, _ignored, "TamperProtectionInformationOn", "TamperProtectionInformationOff", "TamperProtectionInformationIgnored"),
                        MonitoredItem.AutoUpdates => GetTranslation(_state, _ignored, "MBAutoUpdatesInformationOn", "MBAutoUpdatesInformationOff", "MBAutoUpdatesInformationIgnored"),
                        MonitoredItem.WindowsUpdates => GetTranslation(_state, _ignored, "WindowsUpdatesInformationOn", "WindowsUpdatesInformationOff", "WindowsUpdatesInformationIgnored"),
                        MonitoredItem.RecentScans => GetTranslation(_state, _ignored, "RecentScansInformationOk", "RecentScansInformationNotOk", "RecentScansInformationIgnored"),
                        MonitoredItem.ScheduledScans => GetTranslation(_state, _ignored, "ScheduledScansInformationOk", "ScheduledScansInformationNotOk", "ScheduledScansInformationIgnored"),
                        MonitoredItem.BrowserPlugins => GetTranslation(_state, _ignored, "BrowserGuardInformationOk", "BrowserGuardInformationNotInstalled", "BrowserGuardInformationIgnored"),
                        MonitoredItem.Restart => GetTranslation(_state, _ignored, "DeviceUptimeInformationOk", "DeviceUptimeInformationNotOk", "DeviceUptimeInformationIgnored"),
                        MonitoredItem.StartupApps => GetTranslation(_state, _ignored, "StartupImpactInformation", "StartupImpactInformation", "StartupImpactInformation"),
                        MonitoredItem.UACSettings => GetTranslation(_state, _ignored, "UACSettingsOkInformation", "UACSettingsNotOkInformation", "UACSettingsIgnoredInformation"),
                        MonitoredItem.DFPScans => GetTranslation(_state, _ignored, "DFPScanOkInformation", "DFPScanNotOkInformation", "DFPScanIgnoredInformation"),
                        MonitoredItem.WindowsPrivacySettings => GetTranslation(_state, _ignored, "WindowsPrivacySettingsOkInformation", "WindowsPrivacySettingsNotOkInformation", "WindowsPrivacySettingsIgnoredInformation"),
                        MonitoredItem.RemoteDesktopPrograms => GetTranslation(_state, _ignored, "RemoteDesktopProgramsOkInformation", "RemoteDesktopProgramsNotOkInformation", "RemoteDesktopProgramsIgnoredInformation"),
                        MonitoredItem.MonthlyScan => GetTranslation(_state, _ignored, "MonthlyScanOkInformation", "MonthlyScanNotOkInformation", "MonthlyScanIgnoredInformation"),
                        MonitoredItem.WebcamMonitoringEnabled => GetTranslation(_state, _ignored, "WebcamMonitoringEnableOkInformation", "WebcamMonitoringEnableNotOkInformation", "WebcamMonitoringEnableIgnoredInformation"),
                        MonitoredItem.WebcamMonitoringStarted => GetTranslation(_state, _ignored, "WebcamMonitoringOkInformation", "WebcamMonitoringNotOkInformation", "WebcamMonitoringIgnoredInformation"),
                        _ => string.Empty
                    };
            }
        }

        /// <summary>
        /// The label depends only on the type, never on State or Ignored. Restart and any unlisted
        /// type return an empty string. Several types share a label, for example WebProtection,
        /// ProgramProtection, RansomwareProtection and ExploitProtection all use "Turnon".
        /// </summary>
        public string ButtonAction
        {
            get
            {
                return _type
                    switch
                    {
                        MonitoredItem.WebProtection => TranslationService.GetValue("Turnon"),
                        MonitoredItem.ProgramProtection => TranslationService.GetValue("Turnon"),
                        MonitoredItem.RansomwareProtection => TranslationService.GetValue("Turnon"),
                        MonitoredItem.ExploitProtection => TranslationService.GetValue("Turnon"),
                        MonitoredItem.AntiVirusProtection => TranslationService.GetValue("GoToSettings"),
                        MonitoredItem.Firewall => TranslationService.GetValue("ViewSettings"),
                        MonitoredItem.Wifi => TranslationService.GetValue("LearnMore"),
                        MonitoredItem.BruteforceProtection => TranslationService.GetValue("Turnon"),
                        MonitoredItem.TamperProtection => TranslationService.GetValue("Turnon"),
                        MonitoredItem.AutoUpdates => TranslationService.GetValue("Turnon"),
                        MonitoredItem.WindowsUpdates => TranslationService.GetValue("ViewSettings"),
                        MonitoredItem.RecentScans => TranslationService.GetValue("ScanNow"),
                        MonitoredItem.ScheduledScans => TranslationService.GetValue("ScheduleScan"),
                        MonitoredItem.BrowserPlugins => TranslationService.GetValue("InstallNow"),
                        MonitoredItem.Restart => string.Empty,
                        MonitoredItem.StartupApps => TranslationService.GetValue("ViewApps"),
                        MonitoredItem.UACSettings => TranslationService.GetValue("GoToSettings"),
                        MonitoredItem.DFPScans => TranslationService.GetValue("RunAFreeScan"),
                        MonitoredItem.IDRestoreSettings => TranslationService.GetValue("GoToIdentity"),
                        MonitoredItem.WindowsPrivacySettings => TranslationService.GetValue("GoToPrivacyControls"),
                        MonitoredItem.RemoteDesktopPrograms => TranslationService.GetValue("GoToPrivacyControls"),
                        MonitoredItem.MonthlyScan => TranslationService.GetValue("EnableFreeScan"),
                        MonitoredItem.WebcamMonitoringEnabled => TranslationService.GetValue("TurnOn"),
                        MonitoredItem.WebcamMonitoringStarted => TranslationService.GetValue("GoToPrivacyControls"),
                        _ => string.Empty
                    };
            }
        }

        /// <summary>
        /// While this is true, GetTranslation returns the ignored key whatever the State is. So
        /// toggling it changes Description and Information, which are notified below.
        /// </summary>
        public bool Ignored
        {
            get => _ignored;
            set
            {
                SetProperty(ref _ignored, value);
                RaisePropertyChanged(nameof(Description));
                RaisePropertyChanged(nameof(Information));
            }
        }

        /// <summary>
        /// Set only by the ResolveItem wrapper built in the constructor, around the caller's
        /// resolve action.
        /// </summary>
        public bool ResolveInProgress
        {
            get => _resolveInProgress;
            set
            {
                SetProperty(ref _resolveInProgress, value);
            }
        }

        /// <summary>
        /// Built from the enum member's name, for example "itemFirewall" for
        /// MonitoredItem.Firewall.
        /// </summary>
        public string AutomationIdListItem => $"item{Type}";

        /// <summary>
        /// Uses the same naming scheme as the list item, for example "buttonFirewall".
        /// </summary>
        public string AutomationIdButton => $"button{Type}";

        /// <summary>
        /// True for exactly seven types: WebProtection, ProgramProtection, RansomwareProtection,
        /// ExploitProtection, BruteforceProtection, TamperProtection and ScheduledScans. Every
        /// other type returns false.
        /// </summary>
        public bool IsPremiumFeature
        {
            get
            {
                return Type
                    switch
                    {
                        MonitoredItem.WebProtection
                            or MonitoredItem.ProgramProtection
                            or MonitoredItem.RansomwareProtection
                            or MonitoredItem.ExploitProtection
                            or MonitoredItem.BruteforceProtection
                            or MonitoredItem.TamperProtection
                            or MonitoredItem.ScheduledScans => true,
                        _ => false,
                    };
            }
        }

        /// <summary>
        /// Only the relative order of these values matters, because CompareTo uses nothing else.
        /// Gaps between the numbers have no effect on sorting. A type without a case here throws
        /// NotImplementedException, so sorting a list that holds such an item fails.
        /// </summary>
        public int Ordinal
        {
            get
            {
                return Type
                    switch
                    {
                        MonitoredItem.WebProtection => 1,
                        MonitoredItem.ProgramProtection => 2,
                        MonitoredItem.RansomwareProtection => 3,
                        MonitoredItem.ExploitProtection => 4,
                        MonitoredItem.AntiVirusProtection => 5,
                        MonitoredItem.Firewall => 6,
                        MonitoredItem.AutoUpdates => 7,
                        MonitoredItem.BruteforceProtection => 8,
                        MonitoredItem.RecentScans => 9,
                        MonitoredItem.Wifi => 10,
                        MonitoredItem.WindowsUpdates => 12,
                        MonitoredItem.BrowserPlugins => 13,
                        MonitoredItem.TamperProtection => 14,
                        MonitoredItem.ScheduledScans => 15,
                        MonitoredItem.Restart => 16,
                        MonitoredItem.StartupApps => 17,
                        MonitoredItem.UACSettings => 21,
                        MonitoredItem.DFPScans => 23,
                        MonitoredItem.IDRestoreSettings => 24,
                        MonitoredItem.WindowsPrivacySettings => 25,
                        MonitoredItem.RemoteDesktopPrograms => 26,
                        MonitoredItem.MonthlyScan => 27,
                        MonitoredItem.WebcamMonitoringEnabled => 28,
                        MonitoredItem.WebcamMonitoringStarted => 29,
                        _ => throw new NotImplementedException(),
                    };
            }
        }

        /// <summary>
        /// The ignored flag is checked first and outranks the state. Otherwise Ok maps to the ok
        /// key, Problem maps to the problem key, and any other ItemState value falls back to the
        /// third key. For example, with Firewall keys, Problem and not ignored gives "FirewallOff".
        /// The same call with ignored true gives "FirewallIgnored" whatever the state.
        /// </summary>
        private string GetTranslation(ItemState state, bool ignored, string okTranslationKey, string problemTranslationKey, string ignoredOrLockedTranslationKey)
        {
            return ignored
                ? TranslationService.GetValue(ignoredOrLockedTranslationKey)
                : state switch
                {
                    ItemState.Ok => TranslationService.GetValue(okTranslationKey),
                    ItemState.Problem => TranslationService.GetValue(problemTranslationKey),
                    _ => TranslationService.GetValue(ignoredOrLockedTranslationKey),
                };
        }
    }
}
