/*
 * Holds one request_id string read from or written to JSON.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Identity
{
    public record IdentityOrderScanResponse
    {
        [JsonPropertyName("request_id")]
        public string RequestId { get; init; }
    }
}
