using PelvaZo.Core;
using PelvaZo.Services;
using PelvaZo.Services.Enums.FileShredder;
using WindowsFirewallControl;

namespace PelvaZo.Services.Dto.Notifications;

/// <summary>  Created to give the amplitude events list a place for the counts for each notification </summary>
/// <param name="AmplitudeEventsName">The name of the given notification</param>
/// <param name="Count">The number of times the given notification occured.</param>
public record AmplitudeEventsNotificationCount(string AmplitudeEventsName, int Count);

public static class NotificationsExtensions
{
    /// <summary>
    /// This method is used to translate notification names into the names used for amplitude events.
    /// NOTE: This is being done to remove the mapping we had written in ComplianceEventsTracker
    /// The name mapping was getting ugly and it seems more efficient to have the name translation happen when the notifications are stored.
    /// This allows for grouping of notifications together to help reduce total number of amplitude event parameters as needed by Compliance.
    /// </summary>
    public static string ToAmplitudeEventPropertyName(this IRawNotification notification)
    {
        // Arm order matters: the first matching pattern wins, so specific property patterns must
        // stay above the general arm of the same type.
        string amplitudeEventPropertyName = notification switch
        {
            ScanNotification n => "scanComplete",
            LicenseExpiredNotification { IsTrial: true } n => n.TimeRemaining <= TimeSpan.Zero
                                ? "trialExpired"
                                : GetAmplitudeEventsPropertyNameForTrialExpiring(n),
            LicenseExpiredNotification { IsTrial: false } n => GetAmplitudeEventsPropertyNameForLicense(n),
            ScanNewDownloadsNotification _ => "scanDownloads",
            ScanReminderNotification _ => "scanReminder",
            SecurityAdvisorNotification _ => "trustedAdvisor",
            ExploitBlockedNotification _ => "AEBlocked",
            ArwThreatNotification _ => "ARWBlocked",
            WebsiteBlockedNotification _ => "MWACBlocked",
            RtpThreatNotification or QuarantineItemAddedNotification => "RTPBlocked",
            // this captures the still-supported notification types of the "CriticalHitGeneralPromptNotification"
            MwacActionPromptedNotification or RtpActionPromptedNotification => "generalBlocked",
            RebootNotification => "reboot",
            UpdateNotification => "update",
            SupportToolNotification => "supportTool",
            ProtectionDisabledNotification => "protectionDisabled",
            TrialLifecycleNotification n => n.RootTelemetry,
            TrialResetNotification _ => "trialAvailable",
            WelcomeToMb5Notification => "welcomeToMB5Notification",
            RtpThreatAmsiNotification => "RTPBlockAMSINoActReq",
            RtpActionPromptedAmsiNotification => "RTPBlockAMSIActReq",
            RtpThreatBlockedDriverNotification => "VDBlockedNoActReq",
            RtpActionPromptedBlockedDriverNotification => "VDBlockedActReq",
            WhatsNewNotification => "whatsNew",
            AutoRenewalFailedNotification => "paymentFailureActReq",
            OutgoingConnectionBlockedNotification => "WFCBlocked",
            FileShredderNotification { ShredderStatus: ShredderStatus.Interrupted } fileShreddingInterrupted => "fileShreddingInterrupted",
            FileShredderNotification { ShredderStatus: ShredderStatus.Error } fileShreddingCompletedWithErrors => "fileShreddingCompletedWithErrors",
            FileShredderNotification fileShreddingCompleted => "fileShreddingCompleted",
            WebcamAccessNotification _ => "webcamAccessDetected",
            MonthlySummaryNotification _ => "monthlySummary",
            FreeVPNBandwidthNotification freeVpn => freeVpn.QuotaStatus switch
            {
                FreeVpnQuotaStatus.OverQuota => "bandwidthOverFreeVPN",
                FreeVpnQuotaStatus.ReachingQuota => "bandwidthAlmostOverFreeVPN",
                FreeVpnQuotaStatus.QuotaRefreshed => "bandwidthRestoredFreeVPN",
                _ => String.Empty,
            },
            _ => String.Empty
        };

        // Callers get an empty string, never null, for notifications with no analytics name.
        return amplitudeEventPropertyName;
    }
    
    /// <summary>
    /// NOTE: the event string for this version have used "Hour" where the other events articulate "Hours".
    /// This will be a problem for compliance querying as the days and hours values is dynamic within the parameter name.
    /// </summary>
    public static string GetAmplitudeEventsPropertyNameForTrialExpiring(LicenseExpiredNotification notification)
    {
        // More than one hour left gives a day count rounded up, for example 25 hours is 1.04 days,
        // giving "trialExpiringIn2Days"; 30 minutes gives "trialExpiringIn1Hour".
        if (notification.TimeRemaining.TotalHours > 1)
        {
            return $"{"trialExpiringIn"}{Math.Ceiling(notification.TimeRemaining.TotalDays)}{"Days"}";
        }

        return "trialExpiringIn1Hour";
    }
    
    private static string GetAmplitudeEventsPropertyNameForLicense(LicenseExpiredNotification notification)
    {
        // The absolute value lets expired licenses report days since expiry; for example minus 2.3
        // days becomes 3.
        var amount = Math.Ceiling(Math.Abs(notification.TimeRemaining.TotalDays));

        // Exactly zero time remaining counts as expired here.
        if (notification.TimeRemaining > TimeSpan.Zero)
        {
            return $"{"subscriptionExpiringARNoDay"}{amount}";
        }
        else
        {
            // The auto-renew flag only changes the name once the license has expired.
            if (!notification.AutoRenewEnabled)
                return $"{"subscriptionExpiredARNoDay"}{amount}";
            return $"{"subscriptionExpiredARYesDay"}{amount}";
        }
    }
}
