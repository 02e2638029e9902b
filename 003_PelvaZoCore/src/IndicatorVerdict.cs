/*
 * Converted as strings by JsonStringEnumConverter; Good, Fair, Poor and NotScanned are aliases of
 * Safe, Suspicious, Malicious and Unknown respectively.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Core;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum IndicatorVerdict
{
    [JsonPropertyName("malicious")]
    Malicious,

    [JsonPropertyName("suspicious")]
    Suspicious,

    [JsonPropertyName("safe")]
    Safe,

    [JsonPropertyName("unknown")]
    Unknown,
    Good = Safe,
    Fair = Suspicious,
    Poor = Malicious,
    NotScanned = Unknown
}
