/*
 * Holds the scanner's page set and the two scheduled-scan choices, as plain enums: when a
 * scheduled scan starts, and what happens to one that was missed.
 */
namespace PelvaZo.Enums;

/// <summary>
/// Scanner pages and scheduled-scan options.
/// </summary>
public static class ScannerEnums
{
    public enum ScannerPage
    {
        Select,
        Progress,
        Threats,
        Reports,
        Scheduler,
        Results,
    }

    public enum ScheduledScanStart
    {
        AtScheduledTime,
        AtIdleTime,
    }

    public enum ScheduledScanRecovery
    {
        ScanAtNextOpportunity,
        Skip,
    }
}
