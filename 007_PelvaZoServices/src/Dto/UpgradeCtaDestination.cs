/*
 * Pairs a call-to-action URL with a launch page type: "upgrade" for UpgradeLink, otherwise
 * "generic".
 */
namespace PelvaZo.Services.Dto;

public sealed class UpgradeCtaDestination(UpgradeCtaDestinationKind kind, string url)
{
    public string Url { get; } = url;

    public string AmplitudeLaunchPageType => kind == UpgradeCtaDestinationKind.UpgradeLink ? "upgrade" : "generic";
}
