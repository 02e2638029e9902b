/*
 * Builds the license or trial expiry alert. It chooses LicenseTrialExpired or LicenseExpired from
 * isTrial and stores the time remaining and the trial and auto-renew flags. One type covers both
 * the warnings before the end and the notice after it, and TimeRemaining is what tells them apart.
 * The campaign and experiment members are not set by the constructor.
 */
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

/// <summary>
/// Alert that a trial or subscription is about to end or has ended. A zero or negative
/// TimeRemaining means it has ended. The Iris members are set when a campaign message goes with it.
/// </summary>
public class LicenseExpiredNotification : RawNotification, IRawExperimentalNotification
{
    /// <summary>
    /// There are thirteen targets: six trial and seven license. isTrial is true only for the Trial
    /// targets, and autoRenewEnabled is true only for LicenseExpiredAutoRenewEnabled. Time
    /// remaining in hours runs 5 * 24 = 120, then 96, 72 and 48, then 0.5 for the one-hour targets
    /// and 0 for the three expired ones.
    /// </summary>
    [AutomationNotificationTarget(NotificationAutomationTarget.TrialExpiringIn5Days, NotificationAutomationTarget.TrialExpiringIn4Days, NotificationAutomationTarget.TrialExpiringIn3Days, NotificationAutomationTarget.TrialExpiringIn2Days, NotificationAutomationTarget.TrialExpiringIn1Hour, NotificationAutomationTarget.TrialExpired,
        NotificationAutomationTarget.LicenseExpiringIn5Days, NotificationAutomationTarget.LicenseExpiringIn4Days, NotificationAutomationTarget.LicenseExpiringIn3Days, NotificationAutomationTarget.LicenseExpiringIn2Days, NotificationAutomationTarget.LicenseExpiringIn1Hour, NotificationAutomationTarget.LicenseExpired, NotificationAutomationTarget.LicenseExpiredAutoRenewEnabled)]
    [AutomationNotificationSetupTelemetryParameter]
    [AutomationNotificationSetupTimeRemaining(5 * 24, NotificationAutomationTarget.TrialExpiringIn5Days, NotificationAutomationTarget.LicenseExpiringIn5Days)]
    [AutomationNotificationSetupTimeRemaining(4 * 24, NotificationAutomationTarget.TrialExpiringIn4Days, NotificationAutomationTarget.LicenseExpiringIn4Days)]
    [AutomationNotificationSetupTimeRemaining(3 * 24, NotificationAutomationTarget.TrialExpiringIn3Days, NotificationAutomationTarget.LicenseExpiringIn3Days)]
    [AutomationNotificationSetupTimeRemaining(2 * 24, NotificationAutomationTarget.TrialExpiringIn2Days, NotificationAutomationTarget.LicenseExpiringIn2Days)]
    [AutomationNotificationSetupTimeRemaining(0.5, NotificationAutomationTarget.TrialExpiringIn1Hour, NotificationAutomationTarget.LicenseExpiringIn1Hour)]
    [AutomationNotificationSetupTimeRemaining(0, NotificationAutomationTarget.TrialExpired, NotificationAutomationTarget.LicenseExpired, NotificationAutomationTarget.LicenseExpiredAutoRenewEnabled)]
    [AutomationNotificationSetupParameter("isTrial", true, NotificationAutomationTarget.TrialExpiringIn5Days, NotificationAutomationTarget.TrialExpiringIn4Days, NotificationAutomationTarget.TrialExpiringIn3Days, NotificationAutomationTarget.TrialExpiringIn2Days, NotificationAutomationTarget.TrialExpiringIn1Hour, NotificationAutomationTarget.TrialExpired)]
    [AutomationNotificationSetupParameter("isTrial", false, NotificationAutomationTarget.LicenseExpiringIn5Days, NotificationAutomationTarget.LicenseExpiringIn4Days, NotificationAutomationTarget.LicenseExpiringIn3Days, NotificationAutomationTarget.LicenseExpiringIn2Days, NotificationAutomationTarget.LicenseExpiringIn1Hour, NotificationAutomationTarget.LicenseExpired, NotificationAutomationTarget.LicenseExpiredAutoRenewEnabled)]
    [AutomationNotificationSetupParameter("autoRenewEnabled", true, NotificationAutomationTarget.LicenseExpiredAutoRenewEnabled)]
    [AutomationNotificationSetupParameter("autoRenewEnabled", false, NotificationAutomationTarget.TrialExpiringIn5Days, NotificationAutomationTarget.TrialExpiringIn4Days, NotificationAutomationTarget.TrialExpiringIn3Days, NotificationAutomationTarget.TrialExpiringIn2Days, NotificationAutomationTarget.TrialExpiringIn1Hour, NotificationAutomationTarget.TrialExpired, NotificationAutomationTarget.LicenseExpiringIn5Days, NotificationAutomationTarget.LicenseExpiringIn4Days, NotificationAutomationTarget.LicenseExpiringIn3Days, NotificationAutomationTarget.LicenseExpiringIn2Days, NotificationAutomationTarget.LicenseExpiringIn1Hour, NotificationAutomationTarget.LicenseExpired)]
    public LicenseExpiredNotification(string rootTelemetry, TimeSpan timeRemaining, bool isTrial, bool autoRenewEnabled)
        : base(isTrial ? NotificationType.LicenseTrialExpired : NotificationType.LicenseExpired, rootTelemetry)
    {
        // For example, isTrial true with 4 days left still gives the type LicenseTrialExpired,
        // even though the trial has not ended yet.
        TimeRemaining = timeRemaining;
        IsTrial = isTrial;
        AutoRenewEnabled = autoRenewEnabled;
    }

    public TimeSpan TimeRemaining { get; init; }
    /// <summary>
    /// IsTrial repeats the choice already made for the base type, so the two agree for any instance
    /// built through this constructor.
    /// </summary>
    public bool IsTrial { get; init; }
    /// <summary>
    /// Auto-renew is stored for trials too; the automation setup passes false for every trial
    /// target.
    /// </summary>
    public bool AutoRenewEnabled { get; init; }
    /// <summary>
    /// These members are init-only and not set by the constructor, so they stay null unless an
    /// object initializer sets them at construction.
    /// </summary>
    public int? IrisMessageId { get; init; }
    public string IrisContent { get; init; }
    public string IrisAudience { get; init; }
    public string IrisCampaign { get; init; }
    /// <summary>
    /// Variant and ExperimentId follow the same rule as the Iris members.
    /// </summary>
    public string Variant { get; init; }
    public string ExperimentId { get; init; }
}
