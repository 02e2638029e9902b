/*
 * Holds one day's counters of scans, detections, blocks, scanned files, monitored processes and
 * advisor issues, together with the premium license state. Each entry is identified by an Id and a
 * Date.
 */
using System;

namespace PelvaZo.Services.Dto.Models;

/// <summary>
/// The statistical telemetry counters of one day, kept until they are sent.
/// </summary>
public class StatisticalTelemetryAggregateEntry
{
    public Guid Id { get; set; }
    /// <summary>
    /// DateOnly carries no time of day or time zone, only the calendar day.
    /// </summary>
    public DateOnly Date { get; set; }
    public int ManualScansCount { get; set; }
    public int ScheduleScansCount { get; set; }
    public int WebBlocksCount { get; set; }
    public int ScheduledScansDetectionCount { get; set; }
    public int ManualScansDetectionCount { get; set; }
    public int RansomwareBlocksCount { get; set; }
    public int ExploitBlocksCount { get; set; }
    public int RtpPupBlocksCount { get; set; }
    public int RtpMalwareBlocksCount { get; set; }
    public int RtpPumBlocksCount { get; set; }
    public int FilesScannedCount { get; set; }
    public int TrustedAdvisorIssuesReportedCount { get; set; }
    public int TrustedAdvisorIssuesResolvedCount { get; set; }
    public int ProcessesMonitoredCount { get; set; }
    /// <summary>
    /// A string label rather than a count like the members above.
    /// </summary>
    public string LicenseStatePremium { get; set; }
}
