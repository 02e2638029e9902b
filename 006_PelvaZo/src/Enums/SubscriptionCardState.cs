/*
 * Names subscription card states, with explicit integer values from zero to five.
 */
namespace PelvaZo.Enums;

public enum SubscriptionCardState
{
    Free = 0,
    Trial = 1,
    PlusTrial = 2,
    Licensed = 3,
    Expired = 4,
    Unactivated = 5
}
