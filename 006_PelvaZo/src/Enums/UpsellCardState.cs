/*
 * Names upsell card states with explicit integer values; Nothing is zero.
 */
namespace PelvaZo.Enums;

public enum UpsellCardState
{
    Nothing = 0,
    General = 1,
    Upgrade = 2,
    Renew = 3,
    Iris = 4
}
