namespace PelvaZo.Core;

/// <summary>
/// Represents the user-data state for the free VPN dashboard card.
/// </summary>
public enum FreeVpnDataState
{
    /// <summary>
    /// Unavailable is 0, so default(FreeVpnDataState) reads as Unavailable.
    /// </summary>
    Unavailable,
    Loading,
    Available,
    MaxedOut,
    UncheckedServerDown = Unavailable,
    UncheckedServerUp = Loading,
    Standard = Available,
    Reduced = MaxedOut
}
