using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Dto
{
    public class CachedStatementChain
    {
        public string? ControlStatementChain { get; set; } = null!;
    }

    public class SettingClientFlag
    {
        /// <summary>
        /// Kept as a raw string. Nothing here parses it as a date.
        /// </summary>
        public string? ExpirationDate { get; set; }
        public string? Value { get; set; }
    }

    public class SettingBuiltInFlag
    {
        public string? Value { get; set; }
    }

    public class Statement
    {
        public int ExecutionCount { get; set; }
        /// <summary>
        /// A string, not a DateTime, so callers do their own parsing.
        /// </summary>
        public string? LastExecuted { get; set; }
    }

    public class MessageTrackingData
    {
        /// <summary>
        /// MinValue is earlier than any real time, so a message never shown compares as shown long
        /// ago.
        /// </summary>
        public DateTime LastShownOn { get; set; } = DateTime.MinValue;
        public int DisplayCount { get; set; }
        public int ControlGroupValue { get; set; }
    }

    /// <summary>
    /// Settings record id 3. The constructor gives every member a default, so any instance created
    /// without values starts from a known state.
    /// </summary>
    public class IrisSettings : ICymeTroModel
    {
        public IrisSettings()
        {
            Server = string.Empty;
            ControlPath = string.Empty;
            // MinValue puts each of these times before any real time.
            NextEndpointCheck = DateTime.MinValue;
            LastNotificationShown = DateTime.MinValue;
            LastDropOffReportSent = DateTime.MinValue;
            NextTrayNotificationDisplayTime = DateTime.MinValue;
            // Both cooldowns default to 86400 seconds, which is 24 hours. The initial delay
            // defaults to 900 seconds, which is 15 minutes.
            ToasterDisplayCooldownSeconds = DEFAULT_TOASTER_DISPLAY_COOLDOWN_SECONDS;
            DropoffTelemetryCooldownSeconds = DEFAULT_DROPOFF_TELEMETRY_COOLDOWN_SECONDS;
            InitialToasterDisplaySeconds = DEFAULT_INITIAL_TOASTER_DELAY_SECONDS;
            DebugControlStatementChainPath = string.Empty;
            CohortValueOverride = null;
            InterpreterLogging = false;
            UseCachedControlStatementChains = false;
            DisableMessages = false;
            // This cooldown is the only flag that starts enabled.
            Enable24HourLicenseChangeCooldown = true;
            // Every dictionary starts empty, never null, after construction.
            CachedControlStatementChains = new Dictionary<string, CachedStatementChain>();
            ClientFlags = new Dictionary<string, SettingClientFlag>();
            BuiltInFlags = new Dictionary<string, SettingBuiltInFlag>();
            Statements = new Dictionary<string, Statement>();
            Messages = new Dictionary<int, MessageTrackingData>();
        }

        public int SettingId { get; } = 3;
        public string? Server { get; set; }
        public string? ControlPath { get; set; }
        public DateTime NextEndpointCheck { get; set; }
        public DateTime LastNotificationShown { get; set; }
        public DateTime LastDropOffReportSent { get; set; }
        public DateTime NextTrayNotificationDisplayTime { get; set; }

        private const int DEFAULT_TOASTER_DISPLAY_COOLDOWN_SECONDS = 86400;
        public int ToasterDisplayCooldownSeconds { get; set; }
        private const int DEFAULT_DROPOFF_TELEMETRY_COOLDOWN_SECONDS = 86400;
        public int DropoffTelemetryCooldownSeconds { get; set; }
        private const int DEFAULT_INITIAL_TOASTER_DELAY_SECONDS = 900; // 15 minutes initial delay before showing toaster notifications
        public int InitialToasterDisplaySeconds { get; set; }

        /// <summary>
        /// Not set in the constructor, so it stays false unless assigned.
        /// </summary>
        public bool Testing { get; set; }
        public string? DebugControlStatementChainPath { get; set; }

        // Interpreter-related
        public bool InterpreterLogging { get; set; }

        // When HIPS (or other clients) can't access the cloud for any reason
        // but needs to be able to run, set this to "true".  We'll run control logic against the
        // local statement chains instead.
        public bool UseCachedControlStatementChains { get; set; }

        // Just turns off the messaging stuff.  That's about it.
        public bool DisableMessages { get; set; }

        // This is for kill switching the 24-hour license change cooldown in IRIS.
        // There are many licenses issues that can happen when we turn this off.
        // We'll want to watch the data and respond very quickly.
        public bool Enable24HourLicenseChangeCooldown { get; set; }

        /// <summary>
        /// Stays null unless assigned.
        /// </summary>
        public int? CohortValueOverride { get; set; }

        public Dictionary<string, CachedStatementChain> CachedControlStatementChains { get; set; }

        public Dictionary<string, SettingClientFlag> ClientFlags { get; set; }

        public Dictionary<string, SettingBuiltInFlag> BuiltInFlags { get; set; }

        public Dictionary<string, Statement> Statements { get; set; }

        // obj as string.  Keys: message ID;
        public Dictionary<int, MessageTrackingData> Messages { get; set; }
    }
}
