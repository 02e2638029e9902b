/*
 * Converted as strings by JsonStringEnumConverter; Submitted is an alias with the same value as
 * Reported.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Core;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ReportIndicatorStatus
{
    [JsonPropertyName("confirmation_needed")]
    ConfirmationNeeded,

    [JsonPropertyName("reported")]
    Reported,
    Submitted = Reported
}
