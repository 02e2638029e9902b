/*
 * Wraps a single light-scan result record, and its property sets no JSON name attribute.
 */
namespace PelvaZo.Services.Dto.Identity;

public record IdentityGetLightScanResultsResponse
{
    public IdentityLightScanResults IdentityLightScanResultsDto { get; init; }
}
