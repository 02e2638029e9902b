/*
 * Wraps a free VPN bandwidth quota status in a notification of type FreeVPNBandwidth and passes
 * the telemetry root to the RawNotification base. The constructor attributes pair each of three
 * automation targets with the quotaStatus value used to set it up: over quota, reaching quota, or
 * refreshed.
 */
using PelvaZo.Core;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

public class FreeVPNBandwidthNotification : RawNotification
{
    /// <summary>
    /// Each setup parameter below fixes the quotaStatus argument for one target, so the three
    /// targets differ only in that value.
    /// </summary>
    [AutomationNotificationTarget(NotificationAutomationTarget.FreeVPNBandwidthOver,
        NotificationAutomationTarget.FreeVPNBandwidthAlmostOver,
        NotificationAutomationTarget.FreeVPNBandwidthRestored)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.FreeVPNBandwidthOver, Name = "quotaStatus", Value = FreeVpnQuotaStatus.OverQuota)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.FreeVPNBandwidthAlmostOver, Name = "quotaStatus", Value = FreeVpnQuotaStatus.ReachingQuota)]
    [AutomationNotificationSetupParameter(NotificationAutomationTarget.FreeVPNBandwidthRestored, Name = "quotaStatus", Value = FreeVpnQuotaStatus.QuotaRefreshed)]
    [AutomationNotificationSetupTelemetryParameter]
    public FreeVPNBandwidthNotification(string rootTelemetry, FreeVpnQuotaStatus quotaStatus) : base(NotificationType.FreeVPNBandwidth, rootTelemetry)
    {
        QuotaStatus = quotaStatus;
    }

    /// <summary>
    /// With init, an object initializer can still replace the status the constructor set.
    /// </summary>
    public FreeVpnQuotaStatus QuotaStatus { get; init; }
}
