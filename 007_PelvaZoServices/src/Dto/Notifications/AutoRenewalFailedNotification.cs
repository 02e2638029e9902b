/*
 * Builds the alert that automatic renewal failed. It passes the AutoRenewalFailed type and the
 * telemetry to the base class and stores how long remains.
 */
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

/// <summary>
/// Alert that the subscription's automatic renewal failed, with the time left before it ends.
/// </summary>
public class AutoRenewalFailedNotification : RawNotification
{
    /// <summary>
    /// Each of the six automation targets gets a time remaining in hours: 30 * 24 = 720 for the
    /// 30-day target, down to 24 for one day and 1 for one hour.
    /// </summary>
    [AutomationNotificationTarget(NotificationAutomationTarget.AutoRenewalFailed30Days, NotificationAutomationTarget.AutoRenewalFailed20Days, NotificationAutomationTarget.AutoRenewalFailed10Days,
        NotificationAutomationTarget.AutoRenewalFailed5Days, NotificationAutomationTarget.AutoRenewalFailed1Day, NotificationAutomationTarget.AutoRenewalFailed1Hour)]
    [AutomationNotificationSetupTelemetryParameter]
    [AutomationNotificationSetupTimeRemaining(30 * 24, NotificationAutomationTarget.AutoRenewalFailed30Days)]
    [AutomationNotificationSetupTimeRemaining(20 * 24, NotificationAutomationTarget.AutoRenewalFailed20Days)]
    [AutomationNotificationSetupTimeRemaining(10 * 24, NotificationAutomationTarget.AutoRenewalFailed10Days)]
    [AutomationNotificationSetupTimeRemaining(5 * 24, NotificationAutomationTarget.AutoRenewalFailed5Days)]
    [AutomationNotificationSetupTimeRemaining(24, NotificationAutomationTarget.AutoRenewalFailed1Day)]
    [AutomationNotificationSetupTimeRemaining(1, NotificationAutomationTarget.AutoRenewalFailed1Hour)]
    public AutoRenewalFailedNotification(string rootTelemetry, TimeSpan timeRemaining)
        : base(NotificationType.AutoRenewalFailed, rootTelemetry)
    {
        // The TimeSpan is stored as given; zero or negative values are not rejected here.
        TimeRemaining = timeRemaining;
    }

    public TimeSpan TimeRemaining { get; init; }
}
