/*
 * Notification for reconnecting the VPN after a pause, holding only the telemetry string given to
 * the base class, with one automation target.
 */
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

public class VpnReconnectFromPauseNotification : RawNotification
{
    [AutomationNotificationTarget(NotificationAutomationTarget.VpnReconnectFromPause)]
    [AutomationNotificationSetupTelemetryParameter()]
    public VpnReconnectFromPauseNotification(string rootTelemetry) : base(NotificationType.VpnReconnectFromPause, rootTelemetry)
    {
    }
}
