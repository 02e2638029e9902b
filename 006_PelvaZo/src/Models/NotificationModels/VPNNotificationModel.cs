/*
 * Turns VPN service events into tray notifications. The constructor subscribes three handlers,
 * each mapping an event to at most one notification. Auto-connects caused by an insecure Wi-Fi
 * network or by email-client network access produce one. So do the Disconnected and Connected
 * connection states, and a pause countdown that reaches 15 seconds remaining. Nothing here checks
 * for earlier notifications, so each qualifying event adds one.
 */
using Draberia.Protection.Interop;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using PelvaZo.Core;
using PelvaZo.Services.Dto;

namespace PelvaZo.Models.NotificationModels;

public class VPNNotificationModel
{
    private readonly INotificationsManager _notificationsManager;
    private readonly IVPNService _vpnService;

    public VPNNotificationModel(IVPNService vpnService, INotificationsManager notificationsManager)
    {
        _vpnService = vpnService;
        _notificationsManager = notificationsManager;
        _vpnService.AutoConnectNotificationCallback += OnAutoConnectNotificationCallback;
        _vpnService.VpnStateChanged += OnVpnStateChanged;
        _vpnService.PauseSecondElapsed += OnPauseSecondElapsed;
    }
    private void OnAutoConnectNotificationCallback(_VPNAutoConnectReason reason)
    {
        // Both handled reasons use the same text key but pass the reason into the notification;
        // any other reason adds nothing.
        switch (reason)
        {
            case _VPNAutoConnectReason.VPNCR_WifiConnectedInsecure:
                _notificationsManager.Add(new VpnAutoConnectNotification("notificationVPNAutoConnected", reason));
                break;

            case _VPNAutoConnectReason.VPNCR_EmailClientInitiatedNetworkAccess:
                _notificationsManager.Add(new VpnAutoConnectNotification("notificationVPNAutoConnected", reason));
                break;

            default:
                break;

        }

    }
    private void OnVpnStateChanged(VpnState newState, _VPNStatusCode a)
    {
        // States other than Disconnected and Connected fall through the switch and add nothing.
        switch (newState)
        {
            case VpnState.Disconnected:
                _notificationsManager.Add(new VpnConnectionNotification("notificationVPNDisconnected", newState));
                break;

            case VpnState.Connected:
                _notificationsManager.Add(new VpnConnectionNotification("notificationVPNConnected", newState));
                break;
        }
    }

    private void OnPauseSecondElapsed(int pauseSecondsRemaining)
    {
        // The equality test means only the tick reporting exactly 15 adds the reconnect notice; a
        // countdown that skips that value never triggers it.
        if (pauseSecondsRemaining == 15)
        {
            _notificationsManager.Add(new VpnReconnectFromPauseNotification("notificationVPNReconnectingFromPause"));
        }
    }

}
