using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Models;

/// <summary>
/// Telemetry dto used to send a summary
/// </summary>
public class StatisticalTelemetryReportRoot
{
    /// <summary>
    /// Reports may be null; Metadata defaults to an empty object, which serializes as {} rather
    /// than null.
    /// </summary>
    [JsonPropertyName("reports")]
    public StatisticalTelemetryReports Reports { get; set; }

    [JsonPropertyName("metadata")]
    public object Metadata { get; set; } = new object();
}
