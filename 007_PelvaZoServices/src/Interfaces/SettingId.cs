/*
 * Names the settings groups by ID.
 */
namespace PelvaZo.Services.Interfaces;

public enum SettingId
{
    /// <summary>
    /// Values count up from zero in declaration order, so ApplicationSettings is 0 and
    /// AmplitudeClientFlagSettings is 13; inserting a member shifts every later value, including
    /// the aliases.
    /// </summary>
    ApplicationSettings,
    ScanSettings,
    SecurityAdvisorSettings,
    IrisSettings,
    NotificationsSettings,
    DCountInfo,
    WhatsNewSettings,
    StatisticalTelemetrySettings,
    ToolsSettings,
    SpotlightSettings,
    LicenseTelemetrySettings,
    HolocronServiceSettings,
    TelemetrySettings,
    AmplitudeClientFlagSettings,

    // The names the program's settings listeners compare against.
    Id_SpotlightSettings = SpotlightSettings,
    /// <summary>
    /// An alias has its target's value, so Id_ScanSchedulesSettings equals ScanSettings (1);
    /// ToString on a shared value may return either name.
    /// </summary>
    Id_ScanSchedulesSettings = ScanSettings,
    SecurityAdvisorLocalSettings = SecurityAdvisorSettings,
}
