/*
 * Trial-reset notification with no data of its own beyond the telemetry string, tied to one
 * automation target.
 */
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

public class TrialResetNotification : RawNotification
{
    [AutomationNotificationTarget(NotificationAutomationTarget.TrialReset)]
    [AutomationNotificationSetupTelemetryParameter()]
    public TrialResetNotification(string rootTelemetry) : base(NotificationType.TrialReset, rootTelemetry)
    {
    }
}
