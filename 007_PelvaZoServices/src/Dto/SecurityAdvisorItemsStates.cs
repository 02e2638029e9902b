/*
 * Two JSON shapes for the security advisor exchange, mapped with System.Text.Json: one flat record
 * of item states and one device entry. The JsonPropertyName attributes fix the wire names, so
 * renaming a property leaves the JSON unchanged, while editing an attribute string changes it. As
 * record classes, two instances compare equal when every property matches.
 */
using System.Text.Json.Serialization;
using PelvaZo.Core.SecurityAdvisorEnums;

namespace PelvaZo.Services.Dto
{
    /// <summary>
    /// The state of each monitored item as the advisor score request sends it: ENABLED, DISABLED
    /// or IGNORED.
    /// </summary>
    public record class SecurityAdvisorItemsStates
    {
        /// <summary>
        /// Each state is held as free text rather than an enum, so any string the caller sets is
        /// serialized unchanged and nothing here checks it.
        /// </summary>
        [JsonPropertyName("webProtectionEnabled")]
        public string WebProtectionEnabled { get; set; }

        [JsonPropertyName("malwareAndPupProtectionEnabled")]
        public string MalwareAndPupProtectionEnabled { get; set; }

        [JsonPropertyName("ransomwareProtectionEnabled")]
        public string RansomwareProtectionEnabled { get; set; }

        [JsonPropertyName("exploitProtectionEnabled")]
        public string ExploitProtectionEnabled { get; set; }

        [JsonPropertyName("firewallEnabled")]
        public string FirewallEnabled { get; set; }

        /// <summary>
        /// Unlike its neighbours, this key names a risk rather than a protection, yet it takes the
        /// same state strings.
        /// </summary>
        [JsonPropertyName("unsecureWifiConnection")]
        public string UnsecureWifiConnection { get; set; }

        [JsonPropertyName("bruteForceProtectionEnabled")]
        public string BruteForceProtectionEnabled { get; set; }

        [JsonPropertyName("tamperProtectionEnabled")]
        public string TamperProtectionEnabled { get; set; }

        [JsonPropertyName("mbAutoUpdatesEnabled")]
        public string MbAutoUpdatesEnabled { get; set; }

        [JsonPropertyName("chromeUpToDate")]
        public string ChromeUpToDate { get; set; }

        [JsonPropertyName("osAutoUpdatesEnabled")]
        public string OsAutoUpdatesEnabled { get; set; }

        [JsonPropertyName("browserGuardInstalled")]
        public string BrowserGuardInstalled { get; set; }

        [JsonPropertyName("noScansLast30Days")]
        public string NoScansLast30Days { get; set; }

        [JsonPropertyName("noScansScheduled")]
        public string NoScansScheduled { get; set; }

        [JsonPropertyName("privacyVpnInstalled")]
        public string PrivacyVpnInstalled { get; set; }
    }

    /// <summary>
    /// One device of the account as the advisor service reports it.
    /// </summary>
    public record class SecurityAdvisorDeviceInfo
    {
        [JsonPropertyName("name")]
        public string Name { get; set; }

        /// <summary>
        /// Platform and Type are enums. Without a converter on the enum or in the serializer
        /// options, System.Text.Json reads and writes them as numbers.
        /// </summary>
        [JsonPropertyName("platform")]
        public DevicePlatform Platform { get; set; }

        [JsonPropertyName("type")]
        public DeviceType Type { get; set; }

        /// <summary>
        /// The JSON key is issues while the property is NrOfIssues; it holds the count as a whole
        /// number.
        /// </summary>
        [JsonPropertyName("issues")]
        public int NrOfIssues { get; set; }
    }
}
