using System;

namespace PelvaZo.Services.Dto.Models;

/// <summary>
/// The single row of latest scan, detection and block times.
/// </summary>
public class StatisticalTelemetryCumulativeValues
{
    public Guid ID { get; set; }
    public DateTime LastManualScanTime { get; set; }
    public DateTime LastScanDetectionTime { get; set; }
    public DateTime LastScheduleScanTime { get; set; }
    public DateTime LastBlockTime { get; set; }
}
