/*
 * Expiry data for a key; both values are nullable, so a missing or null JSON field reads as null
 * rather than a default date or false.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Holocron;

public class KeystoneKeyIndicators
{
    [JsonPropertyName("expiresOn")]
    public DateTime? ExpiresOn { get; set; }

    [JsonPropertyName("expiresSoon")]
    public bool? ExpiresSoon { get; set; }
}
