/*
 * Flat trial summary sent under the trial key of StatisticalTelemetryReports, holding one int per
 * metric. StatisticalTelemetryMeasurements keeps many of the same keys, such as files_scanned and
 * web_blocks, as per-day lists instead. Any metric left unset serializes as 0.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Models;

/// <summary>
/// Telemetry dto used for trial versions
/// </summary>
public class StatisticalTelemetryTrialReport
{
    [JsonPropertyName("files_scanned")]
    public int FilesScanned { get; set; }

    [JsonPropertyName("manual_scan_detections")]
    public int ManualScanDetections { get; set; }

    [JsonPropertyName("scheduled_scans_run")]
    public int ScheduledScansRun { get; set; }

    [JsonPropertyName("scheduled_scan_detections")]
    public int ScheduledScanDetections { get; set; }

    [JsonPropertyName("web_blocks")]
    public int WebBlocks { get; set; }

    [JsonPropertyName("exploit_blocks")]
    public int ExploitBlocks { get; set; }

    [JsonPropertyName("pup_blocks")]
    public int PupBlocks { get; set; }

    [JsonPropertyName("ransomware_blocks")]
    public int RansomwareBlocks { get; set; }

    [JsonPropertyName("malware_blocks")]
    public int MalwareBlocks { get; set; }

    [JsonPropertyName("pum_blocks")]
    public int PumBlocks { get; set; }

    [JsonPropertyName("processes_monitored")]
    public int ProcessesMonitored { get; set; }

    /// <summary>
    /// malware_checks and app_block_checks have no matching key in
    /// StatisticalTelemetryMeasurements.
    /// </summary>
    [JsonPropertyName("malware_checks")]
    public int MalwareChecks { get; set; }

    [JsonPropertyName("app_block_checks")]
    public int AppBlockChecks { get; set; }

    [JsonPropertyName("device_score")]
    public int DeviceScore { get; set; }

    [JsonPropertyName("trusted_advisor_issues_open")]
    public int TrustedAdvisorIssuesOpen { get; set; }

    [JsonPropertyName("trusted_advisor_issues_resolved")]
    public int TrustedAdvisorIssuesResolved { get; set; }
	
    /// <summary>
    /// dfp_usage and the two scam_guard fields also appear only in this report.
    /// </summary>
    [JsonPropertyName("dfp_usage")]
    public int DfpUsage { get; set; }

    /// <summary>
    /// scam_guard_usage and scam_guard_times_used are separate ints, and nothing here derives one
    /// from the other.
    /// </summary>
    [JsonPropertyName("scam_guard_usage")]
    public int ScamGuardUsage { get; set; }

    [JsonPropertyName("scam_guard_times_used")]
    public int ScamGuardTimesUsed { get; set; }
}
