namespace PelvaZo.Core;

/// <summary>
/// Represents the free VPN feature status determined by entitlements and authentication.
/// </summary>
public enum FreeVpnStatus
{
    /// <summary>
    /// Unavailable is 0 and is the value of any unset field.
    /// </summary>
    Unavailable,
    SignInRequired,
    Available,
    ConnectedToggleOn = Available
}
