/*
 * Wraps the trial report under the JSON key "trial".
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Models;

public class StatisticalTelemetryReports
{
    [JsonPropertyName("trial")]
    public StatisticalTelemetryTrialReport Trial { get; set; }
}
