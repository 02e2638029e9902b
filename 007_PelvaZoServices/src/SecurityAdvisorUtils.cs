/*
 * Turns a list of monitored items into a request DTO whose properties are the strings ENABLED,
 * DISABLED or IGNORED. GetItemsStates walks the list and matches each item's Type to one property.
 * It fills that property with the string CalculateItemState derives from the item's Ignored flag
 * and State. Types with no case are skipped, and properties with no matching item keep their
 * default. PrivacyVpnInstalled is set to ENABLED whatever the input contains.
 */
using System.Collections.Generic;
using PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Services.Dto;

namespace PelvaZo.Services
{
    public class SecurityAdvisorUtils
    {
        private const string ITEM_ENABLED = "ENABLED";
        private const string ITEM_DISABLED = "DISABLED";
        private const string ITEM_IGNORED = "IGNORED";

        public static SecurityAdvisorItemsStates GetItemsStates(List<SecurityAdvisorItem> monitoredItems)
        {
            var securityAdvisorItemsStates = new SecurityAdvisorItemsStates();

            // A null list throws here, while an empty list returns an object in which only
            // PrivacyVpnInstalled has been set.
            foreach (var item in monitoredItems)
            {
                // Duplicate types overwrite each other, so the last one wins: a Healthy
                // WebProtection followed by a Disabled one gives WebProtectionEnabled =
                // "DISABLED".
                switch (item.Type)
                {
                    case MonitoredItem.WebProtection:
                        securityAdvisorItemsStates.WebProtectionEnabled = CalculateItemState(item);
                        break;
                    case MonitoredItem.RealtimeProtection:
                        securityAdvisorItemsStates.MalwareAndPupProtectionEnabled = CalculateItemState(item);
                        break;
                    case MonitoredItem.AntiRansomware:
                        securityAdvisorItemsStates.RansomwareProtectionEnabled = CalculateItemState(item);
                        break;
                    case MonitoredItem.AntiExploit:
                        securityAdvisorItemsStates.ExploitProtectionEnabled = CalculateItemState(item);
                        break;
                    case MonitoredItem.Firewall:
                        securityAdvisorItemsStates.FirewallEnabled = CalculateItemState(item);
                        break;
                    case MonitoredItem.PublicNetworks:
                        securityAdvisorItemsStates.UnsecureWifiConnection = CalculateItemState(item);
                        break;
                    case MonitoredItem.BruteForceProtection:
                        securityAdvisorItemsStates.BruteForceProtectionEnabled = CalculateItemState(item);
                        break;
                    case MonitoredItem.Tampering:
                        securityAdvisorItemsStates.TamperProtectionEnabled = CalculateItemState(item);
                        break;
                    case MonitoredItem.AutoUpdate:
                        securityAdvisorItemsStates.MbAutoUpdatesEnabled = CalculateItemState(item);
                        break;
                    case MonitoredItem.ChromeUpToDate:
                        securityAdvisorItemsStates.ChromeUpToDate = CalculateItemState(item);
                        break;
                    case MonitoredItem.AutoUpdateOs:
                        securityAdvisorItemsStates.OsAutoUpdatesEnabled = CalculateItemState(item);
                        break;
                    case MonitoredItem.BrowserGuard:
                        securityAdvisorItemsStates.BrowserGuardInstalled = CalculateItemState(item);
                        break;
                    case MonitoredItem.Scan:
                        securityAdvisorItemsStates.NoScansLast30Days = CalculateItemState(item);
                        break;
                    case MonitoredItem.ScheduledScan:
                        securityAdvisorItemsStates.NoScansScheduled = CalculateItemState(item);
                        break;
                }
            }

            // This runs after the loop, so no item in the list can change this value.
            securityAdvisorItemsStates.PrivacyVpnInstalled = ITEM_ENABLED;

            return securityAdvisorItemsStates;
        }

        /// <summary>
        /// Ignored takes priority over State: an item with Ignored = true and State = Healthy
        /// yields "IGNORED", not "ENABLED".
        /// </summary>
        private static string CalculateItemState(SecurityAdvisorItem item)
        {
            if (item.Ignored)
            {
                return ITEM_IGNORED;
            }

            // Only Healthy maps to ENABLED; every other state, including Unprotected and unlisted
            // ones, maps to DISABLED.
            return item.State switch
            {
                ItemState.Healthy => ITEM_ENABLED,
                ItemState.Issue => ITEM_DISABLED,
                ItemState.IssueOS => ITEM_DISABLED,
                ItemState.Disabled => ITEM_DISABLED,
                ItemState.Unprotected => ITEM_DISABLED,
                _ => ITEM_DISABLED,
            };
        }
    }
}
