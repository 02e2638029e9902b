using PelvaZo.Services.Dto;
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

/// <summary> Notification object sent when TMR mass unquarantine job completes. </summary>
public class MassUnquarantineCompletedNotification : RawNotification
{
    /// <summary>
    /// Only the telemetry string is needed, so automation can build this notification from the
    /// setup telemetry parameter alone.
    /// </summary>
    [AutomationNotificationTarget(NotificationAutomationTarget.MassUnquarantine)]
    [AutomationNotificationSetupTelemetryParameter]
    public MassUnquarantineCompletedNotification(string rootTelemetry)
        : base(NotificationType.MassUnquarantineCompleted, rootTelemetry) { }
}
