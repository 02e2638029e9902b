/*
 * Notification of type ProtectionDisabled that holds only the root telemetry string and the base
 * fields, with its constructor marked for automation.
 */
using PelvaZo.Services.Dto;
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

/// <summary>Notification object sent for Real Time Protection events</summary>
public class ProtectionDisabledNotification : RawNotification
{
    [AutomationNotificationTarget(NotificationAutomationTarget.ProtectionDisabled)]
    [AutomationNotificationSetupTelemetryParameter]
    public ProtectionDisabledNotification(string rootTelemetry)
        : base(NotificationType.ProtectionDisabled, rootTelemetry) { }
}
