using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Models;

/// <summary>
/// Telemetry dto used to send a summary
/// </summary>
public class StatisticalTelemetrySummaryPayload
{
    /// <summary>
    /// Both fields are plain strings and are sent as null when unset.
    /// </summary>
    [JsonPropertyName("machine_id")]
    public string MachineId { get; set; }
    
    [JsonPropertyName("report")]
    public string ReportType { get; set; }
}
