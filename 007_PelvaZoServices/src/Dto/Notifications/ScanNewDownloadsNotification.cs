/*
 * Defines a notification that carries nothing beyond the root telemetry string, is always typed
 * ScanNewDownloads, and is exposed to one automation target.
 */
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

public class ScanNewDownloadsNotification : RawNotification
{
    [AutomationNotificationTarget(
        NotificationAutomationTarget.ScanNewDownloads)]

    [AutomationNotificationSetupTelemetryParameter]
    public ScanNewDownloadsNotification(string rootTelemetry) : base(NotificationType.ScanNewDownloads, rootTelemetry)
    {
    }
}
