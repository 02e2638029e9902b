/*
 * Settings that can be overridden; SystemIdle is 0 and ScanNewDownloads is 1.
 */
namespace PelvaZo.Services.Enums
{
    public enum OverridableSettingsType
    {
        SystemIdle,
        ScanNewDownloads,
    }
}
