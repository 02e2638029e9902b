using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

/// <summary>
/// Alert that the summary of the past month is ready.
/// </summary>
public class MonthlySummaryNotification : RawNotification
{
    [AutomationNotificationTarget(NotificationAutomationTarget.MonthlySummary)]
    [AutomationNotificationSetupTelemetryParameter]
    public MonthlySummaryNotification(string rootTelemetry)
        : base(NotificationType.MonthlySummary, rootTelemetry) { }
}
