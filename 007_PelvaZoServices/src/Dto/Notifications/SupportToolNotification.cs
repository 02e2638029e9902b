/*
 * Support-tool notification holding one flag, DisplayWhenUiVisible, which the constructor
 * requires; its single automation target is set up with the flag true.
 */
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

public class SupportToolNotification : RawNotification
{
    [AutomationNotificationTarget(NotificationAutomationTarget.SupportTool)]
    [AutomationNotificationSetupTelemetryParameter()]
    [AutomationNotificationSetupParameter("displayWhenUiVisible", true)]
    public SupportToolNotification(string rootTelemetry, bool displayWhenUiVisible) : base(NotificationType.SupportTool, rootTelemetry)
    {
        DisplayWhenUiVisible = displayWhenUiVisible;
    }

    public bool DisplayWhenUiVisible { get; init; }
}
