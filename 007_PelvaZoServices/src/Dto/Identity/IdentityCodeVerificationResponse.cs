/*
 * Holds an access token and its token type, bound to the snake_case JSON keys access_token and
 * token_type.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Identity
{
    public record IdentityCodeVerificationResponse
    {
        [JsonPropertyName("access_token")]
        public string AccessToken { get; init; }

        [JsonPropertyName("token_type")]
        public string TokenType { get; init; }
    }
}
