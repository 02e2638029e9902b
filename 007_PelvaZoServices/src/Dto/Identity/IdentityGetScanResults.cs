/*
 * Two records: one carries an access token, the other wraps a full scan-results object, and
 * neither property sets a JSON name.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Identity
{
    public record IdentityGetScanResults
    {
        public string AccessToken { get; init; }
    }

    public record IdentityGetScanResultsResponse
    {
        public IdentityScanResultsDto IdentityScanResultsDto { get; init; }
    }
}
