/*
 * Scan-reminder notification carrying only the telemetry string given to the base class, tied to a
 * single automation target.
 */
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

public class ScanReminderNotification : RawNotification
{
    [AutomationNotificationTarget(NotificationAutomationTarget.ScanReminder)]
    [AutomationNotificationSetupTelemetryParameter()]
    public ScanReminderNotification(string rootTelemetry) : base(NotificationType.ScanReminder, rootTelemetry)
    {
    }
}
