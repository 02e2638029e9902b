/*
 * Request and response shapes for an emailed verification code: the trigger request yields a
 * nonce, which the verification request sends back alongside the code.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Identity;

public record IdentityTriggerEmailVerificationCode
{
    [JsonPropertyName("email")]
    public string Data { get; init; }
    [JsonPropertyName("dfp")]
    public bool DigitalFootprintScan => true;
}

public record IdentityTriggerEmailVerificationCodeResponse
{
    [JsonPropertyName("nonce")]
    public string Nonce { get; init; }
}

public record IdentityCodeVerification
{
    [JsonPropertyName("code")]
    public string VerificationCode { get; init; }

    [JsonPropertyName("nonce")]
    public string Nonce { get; init; }

    [JsonPropertyName("platform")]
    public string Platform => "dfp";
}
