/*
 * Three destinations an upgrade call-to-action can have, including none available.
 */
namespace PelvaZo.Services.Dto;

public enum UpgradeCtaDestinationKind
{
    PricingPage,
    UpgradeLink,
    UpgradeUnavailable,
}
