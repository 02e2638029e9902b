/*
 * A two-state progress value, converted as a string by JsonStringEnumConverter.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Core;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ScanProgress
{
    [JsonPropertyName("in_progress")]
    InProgress,

    [JsonPropertyName("completed")]
    Completed
}
