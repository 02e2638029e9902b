/*
 * Request body with an email address and an opt_in flag, bound to snake_case JSON keys.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Identity;

public record IdentityLightScanRequest
{
    [JsonPropertyName("email")]
    public string Email { get; init; }
    
    [JsonPropertyName("opt_in")]
    public bool OptIn { get; init; }
}
