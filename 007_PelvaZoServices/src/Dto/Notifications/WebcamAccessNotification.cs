/*
 * Names the process whose webcam access is reported, through a path the constructor requires. The
 * two automation targets differ only in that path, one under Program Files and one a generic test
 * path.
 */
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

public class WebcamAccessNotification : RawNotification
{
    [AutomationNotificationTarget(NotificationAutomationTarget.WebcamAccess, NotificationAutomationTarget.WebcamAccessNoFriendlyName)]
    [AutomationNotificationSetupTelemetryParameter()]
    [AutomationNotificationSetupParameter("processPath", "C:\\Program Files\\Slack\\app-4.48.94\\Slack.exe", NotificationAutomationTarget.WebcamAccess)]
    [AutomationNotificationSetupParameter("processPath", "C:\\test\\test\\test\\test\\test\\test.exe", NotificationAutomationTarget.WebcamAccessNoFriendlyName)]
    public WebcamAccessNotification(string rootTelemetry, string processPath) : base(NotificationType.WebcamAccess, rootTelemetry)
    {
        ProcessPath = processPath;
    }

    public string ProcessPath { get; init; }
    /// <summary>
    /// Not set by the constructor; stays null unless assigned in an object initializer.
    /// </summary>
    public string Value { get; init; }
}
