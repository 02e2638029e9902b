/*
 * Reports one client-flag event: the flag name, operation type, value and expiration date, all as
 * strings under fl_-prefixed keys.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Iris.TelemetryModels;

public class IrisClientFlagTelemetry
{
    [JsonPropertyName("fl_name")]
    public string Name { get; set; }

    [JsonPropertyName("fl_op_type")]
    public string Operation { get; set; }

    [JsonPropertyName("fl_value")]
    public string Value { get; set; }

    [JsonPropertyName("fl_expdate")]
    public string ExpriationDate { get; set; }
}
