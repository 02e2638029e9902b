/*
 * Carries a VpnState under NotificationType.VpnConnection, the same type
 * VpnAutoConnectNotification uses. The VpnConnected target is set up with VpnState.Connected and
 * VpnDisconnected with VpnState.Disconnected; any other VpnState value is accepted by the
 * constructor but has no automation target here.
 */
using PelvaZo.Core;
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

public class VpnConnectionNotification : RawNotification
{
    [AutomationNotificationTarget(NotificationAutomationTarget.VpnConnected, NotificationAutomationTarget.VpnDisconnected)]
    [AutomationNotificationSetupTelemetryParameter()]
    [AutomationNotificationSetupParameter("connectionState", VpnState.Connected, NotificationAutomationTarget.VpnConnected)]
    [AutomationNotificationSetupParameter("connectionState", VpnState.Disconnected, NotificationAutomationTarget.VpnDisconnected)]
    public VpnConnectionNotification(string rootTelemetry, VpnState connectionState) : base(NotificationType.VpnConnection, rootTelemetry)
    {
        ConnectionState = connectionState;
    }

    public VpnState ConnectionState { get; init; }
}
