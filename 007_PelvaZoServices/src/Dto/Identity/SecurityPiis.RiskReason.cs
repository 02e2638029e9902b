/*
 * One risk reason: a text reason with a numeric score and code, each null when absent; with
 * default options, a fractional JSON number for either int fails to bind.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Identity;

public class RiskReason
{
    [JsonPropertyName("reason")]
    public string? Reason { get; init; }
    [JsonPropertyName("score")]
    public int? Score { get; init; }
    [JsonPropertyName("code")]
    public int? Code { get; init; }
}
