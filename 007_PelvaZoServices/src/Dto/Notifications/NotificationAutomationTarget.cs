/*
 * Lists the notification scenarios, grouped by source: trial and licence expiry, real-time
 * protection blocks and prompts, ransomware and exploit blocks, reboot, quarantine, scans, VPN,
 * website blocks, lifecycle messages, auto-renewal, file shredder, webcam and free VPN bandwidth.
 * No member has an explicit value, so each takes its position counted from zero:
 * TrialExpiringIn5Days is 0 and FreeVPNBandwidthRestored, the last of 104 members, is 103.
 */
namespace PelvaZo.Services.Dto.Notifications
{
    public enum NotificationAutomationTarget
    {
        /// <summary>
        /// The trial countdown runs 5, 4, 3 and 2 days, then one hour, then expiry; the licence
        /// members that follow repeat the same steps.
        /// </summary>
        TrialExpiringIn5Days,
        TrialExpiringIn4Days,
        TrialExpiringIn3Days,
        TrialExpiringIn2Days,
        TrialExpiringIn1Hour,
        TrialExpired,
        LicenseExpiringIn5Days,
        LicenseExpiringIn4Days,
        LicenseExpiringIn3Days,
        LicenseExpiringIn2Days,
        LicenseExpiringIn1Hour,
        LicenseExpired,
        LicenseExpiredAutoRenewEnabled,
        /// <summary>
        /// The DayX and LastDay expiry members each come in a plain form and an AutoRenewEnabled
        /// form.
        /// </summary>
        LicenseExpiredDayX,
        LicenseExpiredAutoRenewEnabledDayX,
        LicenseExpiredLastDay,
        LicenseExpiredAutoRenewEnabledLastDay,
        /// <summary>
        /// Values here start at 17, and each Rtp kind has a quarantined form and a NoQuarantine
        /// form.
        /// </summary>
        RtpBlockedMalware,
        RtpBlockedMalwareNoQuarantine,
        RtpBlockedPup,
        RtpBlockedPupNoQuarantine,
        RtpBlockedPum,
        RtpBlockedPumNoQuarantine,
        RtpActionPrompted,
        RtpPupActionPrompted,
        RtpPumActionPrompted,
        MwacActionPrompted,
        MwacPupActionPrompted,
        RansomwareBlocked,
        RansomwareBlockedAndQuarantined,
        ExploitBlocked,
        RebootRequired,
        RebootRequiredSnoozable,
        ProtectionDisabled,
        QuarantineItemAdded,
        QuarantinePupItemAdded,
        QuarantinePumItemAdded,
        ScanNewDownloads,
        ScanReminder,
        TrustedAdvisor,
        SupportTool,
        WelcomeToMb5,
        TrialReset,
        Update,
        MassUnquarantine,
        VpnAutoConnectInsecureWifi,
        VpnAutoConnectPublicNetwork,
        VpnConnected,
        VpnDisconnected,
        VpnReconnectFromPause,
        RdpBlocked,
        WebsiteBlockedOutboundNoDomain,
        WebsiteBlockedOutboundEdge,
        WebsiteBlockedOutboundChrome,
        WebsiteBlockedOutboundFirefox,
        WebsiteBlockedInbound,
        WebsiteBlockedInboundNoDomain,
        WebsiteBlockedInboundFriendlyName,
        WebsiteBlockedInboundNoDomainFriendlyName,
        ScanWithoutDetections,
        ScanWithDetections,
        ScanWithPupPumDetections,
        ScanWithDetectionsAutoClean,
        ScanWithPupPumDetectionsAutoClean,
        /// <summary>
        /// These lifecycle members are 64 to 69 and have no numeric tie to
        /// LifecycleNotificationType, whose ScheduleScan is 2, so casting one enum to the other
        /// does not match members by name.
        /// </summary>
        LifecycleScheduleScan,
        LifecycleVpn,
        LifecycleRtp,
        LifecycleSettings,
        LifecycleSecurityStats,
        LifecycleMillionBlocksPerDay,
        /// <summary>
        /// The Amsi members start at 70 and repeat the Rtp cases above, adding NoQuarantine and
        /// AlwaysIgnore prompt forms.
        /// </summary>
        RtpBlockedMalwareAmsi,
        RtpBlockedMalwareNoQuarantineAmsi,
        RtpBlockedPupAmsi,
        RtpBlockedPupNoQuarantineAmsi,
        RtpBlockedPumAmsi,
        RtpBlockedPumNoQuarantineAmsi,
        RtpActionPromptedAmsi,
        RtpPupActionPromptedAmsi,
        RtpPumActionPromptedAmsi,
        RtpActionPromptedNoQuarantineAmsi,
        RtpPupActionPromptedNoQuarantineAmsi,
        RtpPumActionPromptedNoQuarantineAmsi,
        RtpActionPromptedNoQuarantineAlwaysIgnoreAmsi,
        RtpPupActionPromptedNoQuarantineAlwaysIgnoreAmsi,
        RtpPumActionPromptedNoQuarantineAlwaysIgnoreAmsi,
        RtpBlockedDriver,
        RtpActionPromptedBlockedDriver,
        RtpActionPromptedBlockedDriverAlwaysIgnore,
        /// <summary>
        /// Adding or reordering a member before the end shifts every later value;
        /// AutoRenewalFailed30Days is 88 now, and any numeric value kept outside the process would
        /// then name a different member.
        /// </summary>
        AutoRenewalFailed30Days,
        AutoRenewalFailed20Days,
        AutoRenewalFailed10Days,
        AutoRenewalFailed5Days,
        AutoRenewalFailed1Day,
        AutoRenewalFailed1Hour,
        OutgoingConnectionBlocked,
        FileShredderComplete,
        FileShredderError,
        FileShredderInterrupted,
        WebcamAccess,
        WebcamAccessNoFriendlyName,
        MonthlySummary,
        FreeVPNBandwidthOver,
        FreeVPNBandwidthAlmostOver,
        FreeVPNBandwidthRestored,
    }
}
