/*
 * Declares a cache that holds an email and identity scan results, can update those results from a
 * scan DTO, and can be reset.
 */
using PelvaZo.Models.Identity;
using PelvaZo.Services.Dto.Identity;

namespace PelvaZo.Services;

public interface IIdentityCacheService
{
    string Email { get; set; }

    IdentityScanResultsModel IdentityScanResults { get; set; }

    void UpdateScanResults(IdentityScanResultsDto identityScanResultsDto);

    void ResetCache();
}
