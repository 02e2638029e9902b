/*
 * Names the kinds of insight a monthly summary can report.
 */
namespace PelvaZo.Models;

public enum MonthlySummaryInsightType
{
    ThreatsDetected,
    ItemsQuarantined,
    FilesScanned,
    IssuesResolved,
    ProtectionScore,
    LastScan,
    ScheduledScan,
    AppVersion
}
