/*
 * Trial-lifecycle notification whose only constructor-set datum is which lifecycle message it is.
 * Six automation targets are each paired with exactly one LifecycleNotificationType value, for
 * example LifecycleVpn with VPN and LifecycleRtp with RTP. Variant and ExperimentId are nullable,
 * init-only, and left unset by the constructor.
 */
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

public class TrialLifecycleNotification : RawNotification, IRawExperimentalNotification
{
    /// <summary>
    /// Each setup-parameter attribute below names the same lifecycleNotificationType parameter and
    /// lists a single target, so the six targets and six values pair one to one.
    /// </summary>
    [AutomationNotificationTarget(NotificationAutomationTarget.LifecycleScheduleScan, NotificationAutomationTarget.LifecycleVpn, NotificationAutomationTarget.LifecycleRtp, NotificationAutomationTarget.LifecycleSettings, NotificationAutomationTarget.LifecycleSecurityStats, NotificationAutomationTarget.LifecycleMillionBlocksPerDay)]
    [AutomationNotificationSetupTelemetryParameter()]
    [AutomationNotificationSetupParameter("lifecycleNotificationType", LifecycleNotificationType.ScheduleScan, NotificationAutomationTarget.LifecycleScheduleScan)]
    [AutomationNotificationSetupParameter("lifecycleNotificationType", LifecycleNotificationType.VPN, NotificationAutomationTarget.LifecycleVpn)]
    [AutomationNotificationSetupParameter("lifecycleNotificationType", LifecycleNotificationType.RTP, NotificationAutomationTarget.LifecycleRtp)]
    [AutomationNotificationSetupParameter("lifecycleNotificationType", LifecycleNotificationType.Settings, NotificationAutomationTarget.LifecycleSettings)]
    [AutomationNotificationSetupParameter("lifecycleNotificationType", LifecycleNotificationType.SecurityStats, NotificationAutomationTarget.LifecycleSecurityStats)]
    [AutomationNotificationSetupParameter("lifecycleNotificationType", LifecycleNotificationType.MilionBlocksPerDay, NotificationAutomationTarget.LifecycleMillionBlocksPerDay)]
    public TrialLifecycleNotification(string rootTelemetry, LifecycleNotificationType lifecycleNotificationType) : base(NotificationType.TrialLifecycle, rootTelemetry)
    {
        LifecycleNotificationType = lifecycleNotificationType;
    }
    public LifecycleNotificationType LifecycleNotificationType { get; init; }
    /// <summary>
    /// Declared nullable here, unlike the same pair of properties on SecurityAdvisorNotification
    /// and WebsiteBlockedNotification.
    /// </summary>
    public string? Variant { get; init; }
    public string? ExperimentId { get; init; }
}
