/*
 * Carries the reason for an automatic VPN connection and shares NotificationType.VpnConnection
 * with VpnConnectionNotification. The two automation targets differ only in the reason passed:
 * VpnAutoConnectInsecureWifi gets VPN_AUTOCONN_REASON_InsecureWifi and VpnAutoConnectPublicNetwork
 * gets VPN_AUTOCONN_REASON_PublicNetwork.
 */
using Draberia.Protection.Interop;
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

using static _VPNAutoConnectReason;

public class VpnAutoConnectNotification : RawNotification
{
    [AutomationNotificationTarget(NotificationAutomationTarget.VpnAutoConnectPublicNetwork, NotificationAutomationTarget.VpnAutoConnectInsecureWifi)]
    [AutomationNotificationSetupTelemetryParameter()]
    [AutomationNotificationSetupParameter("autoConnectReason", VPN_AUTOCONN_REASON_InsecureWifi, NotificationAutomationTarget.VpnAutoConnectInsecureWifi)]
    [AutomationNotificationSetupParameter("autoConnectReason", VPN_AUTOCONN_REASON_PublicNetwork, NotificationAutomationTarget.VpnAutoConnectPublicNetwork)]
    public VpnAutoConnectNotification(string rootTelemetry, _VPNAutoConnectReason autoConnectReason) : base(NotificationType.VpnConnection, rootTelemetry)
    {
        AutoConnectReason = autoConnectReason;
    }

    public _VPNAutoConnectReason AutoConnectReason { get; init; }
}
