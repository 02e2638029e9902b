/*
 * Welcome notification for Mb5 carrying only the telemetry string passed to the base class, with
 * one automation target.
 */
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

public class WelcomeToMb5Notification : RawNotification
{
    [AutomationNotificationTarget(NotificationAutomationTarget.WelcomeToMb5)]
    [AutomationNotificationSetupTelemetryParameter()]
    public WelcomeToMb5Notification(string rootTelemetry) : base(NotificationType.WelcomeToMb5, rootTelemetry)
    {
    }
}
