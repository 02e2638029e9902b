/*
 * Eighteen distinct states numbered from zero; CONNECTED, CONNECTING and On are aliases, so On
 * equals Connected, which is 2.
 */
namespace PelvaZo.Core;

public enum VpnState
{
    Disconnected,
    Disconnecting,
    Connected,
    Connecting,
    Paused,
    Rerouting,
    BlockedByKillSwitch,
    FreeVpnSignInRequired,
    FreeNotAvailable,
    FreeTemporarilyUnavailable,
    NotActivated,
    Enabling,
    Enabled,
    EnabledClosed,
    Disabling,
    Disabled,
    ConnectedClosed,
    InUseByAnotherUser,
    CONNECTED = Connected,
    CONNECTING = Connecting,
    On = Connected
}
