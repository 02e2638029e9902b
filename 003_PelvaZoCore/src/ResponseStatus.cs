/*
 * Converted as strings by JsonStringEnumConverter; the lowercase alias error shares one value with
 * Failed.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Core;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ResponseStatus
{
    [JsonPropertyName("in_progress")]
    InProgress,

    [JsonPropertyName("completed")]
    Completed,

    [JsonPropertyName("failed")]
    Failed,

    [JsonPropertyName("queued")]
    Queued,
    error = Failed
}
