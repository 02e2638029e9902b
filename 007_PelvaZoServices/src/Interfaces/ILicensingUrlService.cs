/*
 * Builds licensing links from a varId, adds attribution parameters to any URL, picks an upgrade
 * destination, and reports whether each link kind is available.
 */
using PelvaZo.Services.Dto;
namespace PelvaZo.Services.Interfaces
{
    public interface ILicensingUrlService
    {
        string GetUpgradeLink(string varId);
        string GetAdditionalSeatsLink(string varId);
        string GetRenewLink(string varId);
        string AppendAttributionParams(string url, string varId);
        UpgradeCtaDestination ResolveUpgradeVPNCtaDestination(string varId);
        bool HasUpgradeLink { get; }
        bool HasAdditionalSeatsLink { get; }
        bool HasRenewLink { get; }
    }
}
