/*
 * Flat summary of a light scan, bound to snake_case JSON keys. It holds counts of breaches,
 * passwords, PII items and accounts, an SSN exposure flag and two identifier strings.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Identity;

public record IdentityLightScanResults
{
    /// <summary>
    /// Kept as a raw long, with no conversion to a date here.
    /// </summary>
    [JsonPropertyName("created_at")]
    public long CreatedAt { get; init; }

    [JsonPropertyName("identifier")]
    public string Identifier { get; init; }

    [JsonPropertyName("num_breaches")]
    public int NumBreaches { get; init; }

    [JsonPropertyName("num_passwords")]
    public int NumPasswords { get; init; }

    [JsonPropertyName("num_piis")]
    public int NumPiis { get; init; }

    [JsonPropertyName("num_accounts")]
    public int NumAccounts { get; init; }

    [JsonPropertyName("ssn_exposed")]
    public bool SsnExposed { get; init; }

    [JsonPropertyName("dfp_request_id")]
    public string DfpRequestId { get; init; }
}
