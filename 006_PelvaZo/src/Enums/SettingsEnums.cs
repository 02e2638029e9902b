namespace PelvaZo.Enums;

/// <summary>
/// Enums of the settings pages.
/// </summary>
public static class SettingsEnums
{
    /// <summary>
    /// The unit of the update check interval; the order is the index the general settings page
    /// shows (0 minutes, 1 hours, 2 days).
    /// </summary>
    public enum UpdateCheckPeriod
    {
        Minutes,
        Hours,
        Days,
    }
}
