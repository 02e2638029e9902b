/*
 * Reboot-required notification that always uses the RebootRequired type and records whether the
 * prompt may be snoozed.
 */
using PelvaZo.Services.Dto;
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

public class RebootNotification : RawNotification
{
    /// <summary>
    /// Both automation targets build this same type and differ only in the isSnoozable value they
    /// pass, false or true.
    /// </summary>
    [AutomationNotificationTarget(NotificationAutomationTarget.RebootRequired, NotificationAutomationTarget.RebootRequiredSnoozable)]
    [AutomationNotificationSetupTelemetryParameter]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RebootRequired, Name = "isSnoozable", Value = false)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.RebootRequiredSnoozable, Name = "isSnoozable", Value = true)]
    public RebootNotification(string rootTelemetry, bool isSnoozable = false)
        : base(NotificationType.RebootRequired, rootTelemetry)
    {
        IsSnoozable = isSnoozable;
    }

    public bool IsSnoozable { get; init; }
}
