using System.Text.Json.Serialization;

//CloudInteration returns WindowsUpdatesInfo from the cloud in a string.
//So we can get information from cloud and send it to broker without broker even knowing.
//Using this class, only if Tray wants to get the info.

namespace PelvaZo.Services.Dto
{
    public class WindowsUpdatesInfo
    {
        /// <summary>
        /// Defaults to DateTime.MinValue when absent, so the age checks below return true for any
        /// realistic days.
        /// </summary>
        [JsonPropertyName("lastSuccessfulInstall")]
        public DateTime LastSuccessfulInstall { get; set; }

        [JsonPropertyName("lastSuccessfulSearch")]
        public DateTime LastSuccessfulSearch { get; set; }

        [JsonPropertyName("reboot_required")]
        public bool RebootRequired { get; set; }


        // Status is expected to be any of "enabled", "disabled_service", "disabled_by_setting", "unknown".
        // This property is the raw string received. Therefore, there is no guarantee that status needed to be
        // a string and it needs to be mapped to an enum.
        [JsonPropertyName("status")]
        public string StatusString { get; set; }

        /// <summary>
        /// Derived from StatusString on every read and not serialized itself.
        /// </summary>
        [JsonIgnore]
        public WindowsUpdatesStatus Status
        {
            get
            {
                // Matching is exact and case-sensitive. "Enabled" or a null string falls through
                // to Unknown.
                switch (StatusString)
                {
                    case "enabled":
                        return WindowsUpdatesStatus.Enabled;
                    case "disabled_service":
                        return WindowsUpdatesStatus.DisabledService;
                    case "disabled_by_setting":
                        return WindowsUpdatesStatus.DisabledBySetting;
                    default:
                        // includes "unknown" as well as any unexpected input
                        return WindowsUpdatesStatus.Unknown;
                }
            }
        }

        // checks if the difference between current time and the installation of latest windows updates is greater than x days
        public bool IsLastSuccessfulInstallOlderThan(int days)
        {
            DateTime timeNow = DateTime.UtcNow;
            // DateTime subtraction ignores Kind, so this value must be UTC for the age to be
            // correct.
            TimeSpan diff = timeNow - LastSuccessfulInstall;
            // Strictly greater: 10.5 days ago with days = 10 is true, while exactly 10 days is
            // false.
            return diff.TotalDays > days;
        }

        // checks if the difference between current time and the search for last windows updates is greater than x days
        public bool IsLastSuccessfulSearchOlderThan(int days)
        {
            DateTime timeNow = DateTime.UtcNow;
            TimeSpan diff = timeNow - LastSuccessfulSearch;
            // Same rule as the install check: UTC input and a strict comparison.
            return diff.TotalDays > days;
        }
    }
}
