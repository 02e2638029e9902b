/*
 * Builds queue metadata for a raw notification: a weight, an optional group name, and flags saying
 * whether it may be requeued or replaced. Create is the only public entry point and calls four
 * independent private classifiers. Each classifier pattern-matches on the notification's concrete
 * type and sometimes on its properties, and the first matching arm wins. Grouping runs only when
 * the registry override setting is on. Iris notifications are classified separately by their
 * trimmed, lowercased message category, so weight, group and requeue stay consistent for the same
 * category text.
 */
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Enums.FileShredder;
using PelvaZo.Services.Interfaces;

using PelvaZo.Core;
namespace PelvaZo.Services.Notifications;

public class NotificationMetadataFactory : INotificationMetadataFactory
{
    /// <summary>
    /// Queried on every Create call, so a change to the override setting applies to the next
    /// notification built.
    /// </summary>
    private readonly IRegistryService _registryService;

    public NotificationMetadataFactory( IRegistryService registryService )
    {
        _registryService = registryService;
    }

    public NotificationMetadata Create( IRawNotification notification )
    {
        // With the setting off, group is string.Empty, so HasGroup ends up false. Action-prompt
        // and threat types also map to "" when it is on, so they stay ungrouped in both cases.
        var group = _registryService.GetNotificationsOverrideCategoryEnabled() ? GetGroup( notification ) : string.Empty;
        var canRequeue = GetCanRequeue( notification );
        var canBeReplaced = GetCanBeReplaced( notification );
        var weight = GetWeight( notification );

        var metadata = new NotificationMetadata( notification )
        {
            Weight = weight,
            Group = group,
            HasGroup = !string.IsNullOrWhiteSpace( group ),
            CanBeReplaced = canBeReplaced,
            CanRequeue = canRequeue,
        };

        return metadata;
    }

    private int GetWeight( IRawNotification notification )
    {
        // Arms are tested top to bottom and the first match wins. A ScanNotification with
        // HasDetections true stops at the second arm with 100, while one without detections falls
        // through to the later ScanNotification arm and gets 35. A LicenseExpiredNotification with
        // TotalDays of 0 or less gets 70, and one with 0.5 days gets 50. For the three
        // action-prompt types, a threat name starting with PUP or PUM gets 83 and any other name,
        // including null, gets 85. RtpThreat types with an unlisted NotificationType, unlisted
        // enum values in the nested switches, and unknown types all end at 0.
        var weight = notification switch
        {
            SupportToolNotification => 100,
            ScanNotification scanNotification when scanNotification.HasDetections => 100,//Must Stay
            RebootNotification => 100,//Must Stay

            RtpActionPromptedAmsiNotification actionPromptedAmsiNotification => IsPupOrPum( actionPromptedAmsiNotification.ThreatName ) ? 83 : 85, //Must Stay
            RtpActionPromptedNotification actionPromptedNotification => IsPupOrPum( actionPromptedNotification.ThreatName ) ? 83 : 85, //Must Stay
            MwacActionPromptedNotification mwacActionPrompted => IsPupOrPum( mwacActionPrompted.ThreatName ) ? 83 : 85, //Must Stay

            ProtectionDisabledNotification => 75,
            LicenseExpiredNotification { TimeRemaining.TotalDays: <= 0 } => 70,//Priority
            ScanNewDownloadsNotification => 65,
            SecurityAdvisorNotification => 60,
            UpdateNotification => 55,

            LicenseExpiredNotification { TimeRemaining.TotalDays: > 0 } => 50,//Priority

            ArwThreatNotification or ExploitBlockedNotification or WebsiteBlockedNotification => 45,
            RtpThreatNotification { NotificationType: NotificationType.RtpBlockedMalware } => 45,
            RtpThreatNotification { NotificationType: NotificationType.RtpBlockedPup } => 43,
            RtpThreatNotification { NotificationType: NotificationType.RtpBlockedPum } => 43,
            RtpThreatNotification { NotificationType: NotificationType.RtpBlockedMalwareNoQuarantine } => 45,
            RtpThreatNotification { NotificationType: NotificationType.RtpBlockedPupNoQuarantine } => 43,
            RtpThreatNotification { NotificationType: NotificationType.RtpBlockedPumNoQuarantine } => 43,
            RtpThreatAmsiNotification { NotificationType: NotificationType.RtpBlockedMalware } => 45,
            RtpThreatAmsiNotification { NotificationType: NotificationType.RtpBlockedPup } => 43,
            RtpThreatAmsiNotification { NotificationType: NotificationType.RtpBlockedPum } => 43,
            RtpThreatAmsiNotification { NotificationType: NotificationType.RtpBlockedMalwareNoQuarantine } => 45,
            RtpThreatAmsiNotification { NotificationType: NotificationType.RtpBlockedPupNoQuarantine } => 43,
            RtpThreatAmsiNotification { NotificationType: NotificationType.RtpBlockedPumNoQuarantine } => 43,
            QuarantineItemAddedNotification quarantineItem => quarantineItem.NotificationType switch
            {
                NotificationType.RtpBlockedMalware => 45,
                NotificationType.RtpBlockedPup => 43,
                NotificationType.RtpBlockedPum => 43,
                _ => 0,
            },
            RtpThreatBlockedDriverNotification => 45,

            RtpActionPromptedBlockedDriverNotification => 85,

            ScanNotification => 35,//Priority

            TrialResetNotification => 30,
            WelcomeToMb5Notification or WhatsNewNotification => 25,
            TrialLifecycleNotification lifecycle => lifecycle.LifecycleNotificationType switch
            {
                LifecycleNotificationType.ScheduleScan => 20,
                LifecycleNotificationType.VPN => 10,
                LifecycleNotificationType.RTP => 20,
                LifecycleNotificationType.Settings => 20,
                LifecycleNotificationType.SecurityStats => 20,
                LifecycleNotificationType.MilionBlocksPerDay => 10,
                _ => 0
            },

            MonthlySummaryNotification => 40,

            ScanReminderNotification => 15,

            VpnAutoConnectNotification or VpnConnectionNotification or VpnReconnectFromPauseNotification => 15,

            AutoRenewalFailedNotification => 70,

            IrisNotification iris => GetIrisNotificationWeight( iris ),

            FileShredderNotification fileShredderNotification => fileShredderNotification.ShredderStatus switch
            {
                ShredderStatus.Interrupted or ShredderStatus.Error => 90,
                _ => 40
            },

            WebcamAccessNotification => 67,
            FreeVPNBandwidthNotification freeVPN => freeVPN.QuotaStatus switch
            {
                FreeVpnQuotaStatus.UnableToReportQuotaUsage => 100,
                FreeVpnQuotaStatus.Available => 80,
                FreeVpnQuotaStatus.Exceeded => 40,
                _ => 0
            },
            _ => 0
        };
        return weight;
    }

    /// <summary>
    /// When the notification, its Message or its Category is null, category is null and the discard
    /// arm returns 10. For example, " Updates " becomes "updates" and returns 70.
    /// </summary>
    private int GetIrisNotificationWeight( IrisNotification notification )
    {
        // ToLowerInvariant makes matching independent of the current culture and of the category's
        // casing.
        var category = notification?.Message?.Category?.Trim().ToLowerInvariant();

        return category switch
        {
            "updates" or "support" => 70,
            "retention" or "activation" or "utilization" => 50,
            "engagement" => 20,
            _ => 10,
        };
    }

    /// <summary>
    /// An empty string marks a type as ungrouped, which Create turns into HasGroup false. Scan
    /// notifications are split into two groups by HasDetections, while the license, trial lifecycle
    /// and auto-renewal types share "License".
    /// </summary>
    private string GetGroup( IRawNotification notification )
    {
        string group = notification switch
        {
            ScanNotification scanNotification => scanNotification.HasDetections ? "ScanWithDetections" : "ScanWithoutDetections",

            RebootNotification => "Reboot",
            SupportToolNotification => "SupportTool",

            RtpActionPromptedNotification or RtpActionPromptedAmsiNotification
                or MwacActionPromptedNotification or RtpActionPromptedBlockedDriverNotification => "",

            ProtectionDisabledNotification => "RealTimeProtection",

            LicenseExpiredNotification or TrialLifecycleNotification or AutoRenewalFailedNotification => "License",
            
            ScanNewDownloadsNotification => "ScanNewDownloads", 

            SecurityAdvisorNotification => "Advisor",
            UpdateNotification => "Update",

            RtpThreatNotification or RtpThreatAmsiNotification or ArwThreatNotification or ExploitBlockedNotification
                or WebsiteBlockedNotification or QuarantineItemAddedNotification or RtpThreatBlockedDriverNotification => "",

            TrialResetNotification => "TrialReset",
            WhatsNewNotification or WelcomeToMb5Notification => "NewFeature",

            MonthlySummaryNotification => "MonthlySummary",

            ScanReminderNotification => "ScanReminder",

            VpnAutoConnectNotification or VpnConnectionNotification or VpnReconnectFromPauseNotification => "Vpn",

            //Insights
            IrisNotification iris => GetIrisNotificationGroup( iris ),
            WebcamAccessNotification webcam => GetWebcamNotificationGroup( webcam ),
            FreeVPNBandwidthNotification => "FreeVpn",
            _ => ""
        };
        return group;
    }

    /// <summary>
    /// Uses the same category sets as GetIrisNotificationWeight, so each group lines up with one
    /// weight: IrisWarning 70, IrisAwareness 50, IrisEngagement 20, IrisPromotional 10.
    /// </summary>
    private string GetIrisNotificationGroup( IrisNotification notification )
    {
        var category = notification?.Message?.Category?.Trim().ToLowerInvariant();

        return category switch
        {
            "updates" or "support" => "IrisWarning",
            "retention" or "activation" or "utilization" => "IrisAwareness",
            "engagement" => "IrisEngagement",
            _ => "IrisPromotional",
        };
    }
    private string GetWebcamNotificationGroup( WebcamAccessNotification notification )
    {
        var value = notification.Value;
        // The group depends on Value, so webcam notifications with equal values share a group and
        // differing values are grouped apart.
        return "Webcam_" + value;
    }

    /// <summary>
    /// Every listed type returns false. Only unlisted types, such as ScanNewDownloadsNotification,
    /// WebcamAccessNotification or any unknown type, fall to true. Iris notifications are decided
    /// by category.
    /// </summary>
    private bool GetCanRequeue( IRawNotification notification )
    {
        return notification switch
        {
            // Must Stay
            SupportToolNotification => false,
            ScanNotification => false,
            RebootNotification => false,
            LicenseExpiredNotification => false,
            TrialLifecycleNotification => false,
            RtpActionPromptedNotification or RtpActionPromptedAmsiNotification or MwacActionPromptedNotification or RtpActionPromptedBlockedDriverNotification =>
                false,
            RtpThreatNotification or RtpThreatAmsiNotification or ArwThreatNotification or ExploitBlockedNotification
                or WebsiteBlockedNotification or QuarantineItemAddedNotification or RtpThreatBlockedDriverNotification => false,
            VpnAutoConnectNotification or VpnConnectionNotification or VpnReconnectFromPauseNotification => false,
            IrisNotification iris => GetIrisNotificationRequeueStatus(iris),
            AutoRenewalFailedNotification => false,
            FileShredderNotification => false,
            ProtectionDisabledNotification => false,
            SecurityAdvisorNotification => false,
            UpdateNotification => false,
            MonthlySummaryNotification => false,
            TrialResetNotification => false,
            WhatsNewNotification or WelcomeToMb5Notification => false,
            ScanReminderNotification => false,
            FreeVPNBandwidthNotification => false,
            _ => true,
        };
    }

    /// <summary>
    /// Replacement is blocked only for the high-priority cases listed here. A ScanNotification
    /// without detections, a FileShredderNotification in any other status, or a
    /// FreeVPNBandwidthNotification with Exceeded quota all fall to true.
    /// </summary>
    private bool GetCanBeReplaced( IRawNotification notification )
    {
        return notification switch
        {
            // Cannot be replaced
            ScanNotification { HasDetections: true } => false,
            RebootNotification => false,
            RtpActionPromptedNotification or RtpActionPromptedAmsiNotification or MwacActionPromptedNotification or RtpActionPromptedBlockedDriverNotification => false,
            FileShredderNotification { ShredderStatus: ShredderStatus.Interrupted or ShredderStatus.Error } => false,
            FreeVPNBandwidthNotification { QuotaStatus: FreeVpnQuotaStatus.UnableToReportQuotaUsage or FreeVpnQuotaStatus.Available } => false,
            SupportToolNotification => false,
            _ => true,
        };
    }

    private bool IsPupOrPum(string? threatName)
    {
        // A null or blank threat name counts as neither, so its prompt notification gets the 85
        // weight.
        if (string.IsNullOrWhiteSpace(threatName)) return false;

        // Uppercasing makes the prefix test case-insensitive, so "pup.Example" becomes
        // "PUP.EXAMPLE" and matches.
        var upper = threatName.ToUpper();
        return upper.StartsWith("PUP") || upper.StartsWith("PUM");
    }

    private bool GetIrisNotificationRequeueStatus( IrisNotification notification )
    {
        var category = notification?.Message?.Category?.Trim().ToLowerInvariant();
        // Only these three categories requeue. None of them appears in the weight or group
        // switches, so such notifications also get weight 10 and the IrisPromotional group. A null
        // category returns false.
        return category == "conversion" || category == "acquisition" || category == "feedback";
    }

}
