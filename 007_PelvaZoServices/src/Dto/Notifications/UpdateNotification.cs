/*
 * Update notification carrying only the telemetry string passed to the base class, with a single
 * automation target.
 */
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

public class UpdateNotification : RawNotification
{
    [AutomationNotificationTarget(NotificationAutomationTarget.Update)]
    [AutomationNotificationSetupTelemetryParameter()]
    public UpdateNotification(string rootTelemetry) : base(NotificationType.UpdateNotification, rootTelemetry)
    {
    }
}
