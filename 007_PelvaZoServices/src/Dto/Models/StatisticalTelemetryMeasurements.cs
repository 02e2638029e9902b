/*
 * Gathers one snapshot of telemetry for JSON output: timestamps, version and protection statuses
 * as strings, current totals as ints, and per-day series as lists of
 * StatisticalTelemetryDailyMeasurement. Each JSON key comes from its attribute, not from the
 * property name. The list properties are get-only and start empty, so callers fill them with Add,
 * and a list left untouched serializes as an empty array.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Models;

public class StatisticalTelemetryMeasurements
{
    /// <summary>
    /// Timestamps are plain strings with no format applied here, so the caller's text is sent as
    /// given.
    /// </summary>
    [JsonPropertyName("last_manual_scan_run_timestamp")]
    public string DateOfLastManualScan { get; set; }

    [JsonPropertyName("last_scheduled_scan_run_timestamp")]
    public string DateOfLastScheduledScan { get; set; }
    
    [JsonPropertyName("last_scan_detection_timestamp")]
    public string LastScanDetectionTimestamp { get; set; }
    
    [JsonPropertyName("last_block_date_timestamp")]
    public string LastBlockTimestamp { get; set; }
    
    [JsonPropertyName("default_apps_protected")]
    public int RtpDefaultAppsProtectedCount { get; set; }
    
    [JsonPropertyName("custom_apps_protected")]
    public int RtpCustomAppsProtectedCount { get; set; }

    [JsonPropertyName("items_in_quarantine")]
    public int ItemsInQuarantineCount { get; set; }

    [JsonPropertyName("trusted_advisor_issues_ignored")]
    public int TrustedAdvisorIssuesIgnoredCount { get; set; }

    [JsonPropertyName("trusted_advisor_issues_open")]
    public int TrustedAdvisorOpenIssuesCount { get; set;}

    /// <summary>
    /// StatisticalTelemetryTrialReport uses the same device_score key.
    /// </summary>
    [JsonPropertyName("device_score")]
    public int TrustedAdvisorDeviceScore { get; set; }

    [JsonPropertyName("version_current")]
    public string ProductVersion { get; set; }

    [JsonPropertyName("last_product_update_timestamp")]
    public string LastUpdateTimestamp { get; set; }

    /// <summary>
    /// Status fields are strings, so whoever fills them decides the allowed values.
    /// </summary>
    [JsonPropertyName("automatic_updates")]
    public string AutomaticUpdates { get; set; }

    [JsonPropertyName("rtp_status_web_protection")]
    public string WebProtection { get; set; }

    [JsonPropertyName("rtp_status_malware_pup_protection")]
    public string MalwareProtection { get; set; }
    
    [JsonPropertyName("rtp_status_ransomware_protection")]
    public string RansomwareProtection { get; set; }

    [JsonPropertyName("rtp_status_exploit_protection")]
    public string ExploitProtection { get; set; }

    /// <summary>
    /// A daily measurement's own Name is left out of the JSON, so in the output its meaning comes
    /// only from the list that holds it. A measurement put in the wrong list is reported under the
    /// wrong key.
    /// </summary>
    [JsonPropertyName("manual_scans_run")]
    public IList<StatisticalTelemetryDailyMeasurement> ManualScansRun { get; } =
        new List<StatisticalTelemetryDailyMeasurement>();

    /// <summary>
    /// The property name ScheduleScansRun differs from its key scheduled_scans_run; renaming the
    /// property leaves the JSON unchanged.
    /// </summary>
    [JsonPropertyName("scheduled_scans_run")]
    public IList<StatisticalTelemetryDailyMeasurement> ScheduleScansRun { get; } =
        new List<StatisticalTelemetryDailyMeasurement>();

    [JsonPropertyName("web_blocks")]
    public IList<StatisticalTelemetryDailyMeasurement> WebBlocks { get; } =
        new List<StatisticalTelemetryDailyMeasurement>();

    [JsonPropertyName("ransomware_blocks")]
    public IList<StatisticalTelemetryDailyMeasurement> RansomwareBlocks { get; } =
        new List<StatisticalTelemetryDailyMeasurement>();

    [JsonPropertyName("exploit_blocks")]
    public IList<StatisticalTelemetryDailyMeasurement> ExploitBlocks { get; } =
        new List<StatisticalTelemetryDailyMeasurement>();

    [JsonPropertyName("manual_scan_detections")]
    public IList<StatisticalTelemetryDailyMeasurement> ManualScanDetections { get; } =
        new List<StatisticalTelemetryDailyMeasurement>();

    [JsonPropertyName("scheduled_scan_detections")]
    public IList<StatisticalTelemetryDailyMeasurement> ScheduledScanDetections { get; } =
        new List<StatisticalTelemetryDailyMeasurement>();

    /// <summary>
    /// The Rtp prefix on this property name and the next two does not appear in their JSON keys.
    /// </summary>
    [JsonPropertyName("malware_blocks")]
    public IList<StatisticalTelemetryDailyMeasurement> RtpMalwareBlocks { get; } =
        new List<StatisticalTelemetryDailyMeasurement>();

    [JsonPropertyName("pup_blocks")]
    public IList<StatisticalTelemetryDailyMeasurement> RtpPupBlocks { get; } =
        new List<StatisticalTelemetryDailyMeasurement>();

    [JsonPropertyName("pum_blocks")]
    public IList<StatisticalTelemetryDailyMeasurement> RtpPumBlocks { get; } =
        new List<StatisticalTelemetryDailyMeasurement>();

    [JsonPropertyName("files_scanned")]
    public IList<StatisticalTelemetryDailyMeasurement> FilesScanned { get; } =
        new List<StatisticalTelemetryDailyMeasurement>();
    
    /// <summary>
    /// Reported and resolved issues are kept as separate daily series, unlike the open and ignored
    /// totals above, which are single ints.
    /// </summary>
    [JsonPropertyName("trusted_advisor_issues_reported")]
    public IList<StatisticalTelemetryDailyMeasurement> TrustedAdvisorIssuesReported { get; } =
        new List<StatisticalTelemetryDailyMeasurement>();
    
    [JsonPropertyName("trusted_advisor_issues_resolved")]
    public IList<StatisticalTelemetryDailyMeasurement> TrustedAdvisorIssuesResolved { get; } =
        new List<StatisticalTelemetryDailyMeasurement>();

    [JsonPropertyName("processes_monitored")]
    public IList<StatisticalTelemetryDailyMeasurement> ProcessesMonitored { get; } =
        new List<StatisticalTelemetryDailyMeasurement>();
}
