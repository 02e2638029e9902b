using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Models;

/// <summary>
/// A statistical telemetry report pushed for a machine: the measurements and the user id; a report
/// with a user id is sent with the user's authorization.
/// </summary>
public class StatisticalTelemetryReport : StatisticalTelemetryMeasurements
{
    [JsonPropertyName("user_id")]
    public string UserId { get; set; }
}

/// <summary>
/// An advisor telemetry report pushed for a machine, sent like <see cref="StatisticalTelemetryReport"/>.
/// </summary>
public class AdvisorTelemetryReport
{
    [JsonPropertyName("user_id")]
    public string UserId { get; set; }
}
