/*
 * Reports one message event: the message, event and experiment IDs, a timestamp, the client ID and
 * the enabled campaigns. The IDs and the timestamp are strings, so callers format them before
 * serializing.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Iris.TelemetryModels;

public class IrisMessageTelemetry
{
    [JsonPropertyName("msg_event_objtype")]
    public string EventObjectType { get; set; }

    [JsonPropertyName("message_id")]
    public string Id { get; set; }

    [JsonPropertyName("event_id")]
    public string EventId { get; set; }

    [JsonPropertyName("experiment_id")]
    public string ExperimentId { get; set; }

    [JsonPropertyName("timestamp")]
    public string Timestamp { get; set; }

    [JsonPropertyName("client_id")]
    public string ClientId { get; set; }

    [JsonPropertyName("campaigns_enabled")]
    public IrisClientFlagExperimentsTelemetry CampaignsEnabled { get; set; }
}
