/*
 * Header for a telemetry payload, carrying the machine ID, installation token and time, all as
 * strings.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Iris.TelemetryModels;

public class IrisHeaderTelemetry
{
    [JsonPropertyName("machine_id")]
    public string MachineID { get; set; }

    [JsonPropertyName("installation_token")]
    public string InstallationToken { get; set; }

    [JsonPropertyName("time")]
    public string Time { get; set; }
}
