/*
 * Notification of type SecurityAdvisor that can name a monitored item; Variant and ExperimentId
 * are init-only and set by neither constructor, so they stay null unless an object initializer
 * fills them.
 */
using PelvaZo.Core;
using PelvaZo.Services.DiRegistration;
using SecurityAdvisorEnums = PelvaZo.Core.SecurityAdvisorEnums;

namespace PelvaZo.Services.Dto.Notifications;

public class SecurityAdvisorNotification : RawNotification, IRawExperimentalNotification
{
    [AutomationNotificationTarget(NotificationAutomationTarget.TrustedAdvisor)]
    [AutomationNotificationSetupTelemetryParameter()]
    [AutomationNotificationSetupParameter("monitoredItem", default(SecurityAdvisorEnums.MonitoredItem), NotificationAutomationTarget.TrustedAdvisor)]
    public SecurityAdvisorNotification(string rootTelemetry, SecurityAdvisorEnums.MonitoredItem? monitoredItem = null) : base(NotificationType.SecurityAdvisor, rootTelemetry)
    {
        MonitoredItem = monitoredItem;
    }

    /// <summary>
    /// Called with only rootTelemetry, C# picks this overload over the optional-parameter one, so
    /// MonitoredItem stays null.
    /// </summary>
    public SecurityAdvisorNotification(string rootTelemetry) : base(NotificationType.SecurityAdvisor, rootTelemetry)
    {
    }

    public string Variant { get; init; }
    public string ExperimentId { get; init; }
    public SecurityAdvisorEnums.MonitoredItem? MonitoredItem { get; init; }
}
