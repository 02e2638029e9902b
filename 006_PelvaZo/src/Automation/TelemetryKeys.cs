using PelvaZo.Core;

namespace PelvaZo.Automation;

/// <summary>
/// The reasons handed to the settings telemetry when an automation command changes a
/// notification setting; they match the names the settings pages send.
/// </summary>
public static class SettingsTelemetryKeys
{
    public const string NOTIFICATION_ADVISOR = AmplitudeEventPropertyStrings.SettingsNotificationAdvisor;
    public const string NOTIFICATION_WHATS_NEW = AmplitudeEventPropertyStrings.SettingsWhatsNewNotification;
    public const string NOTIFICATION_MARKETING = AmplitudeEventPropertyStrings.SettingsNotificationPromotionalMessages;
    public const string NOTIFICATION_LOCAL_SCAN = AmplitudeEventPropertyStrings.SettingsNotificationScanHasNotRun;
}

/// <summary>
/// Analytics event names and sources used by the automation commands.
/// </summary>
public static class UserAnalyticsEvents
{
    public const string END_TRIAL = AmplitudeEventNames.EndTrial;
    public const string START_SCAN = AmplitudeEventNames.StartScan;
    public const string ContextMenu = "ContextMenu";
}
