/*
 * Holds the user-level properties attached to analytics events. Members with JsonPropertyName are
 * written under that key, many in the form "Settings: Name" with a space and a colon. The rest go
 * out under their C# names unless the serializer options set a naming policy. Settings switches
 * are bool?, so an unknown setting stays null instead of reading as off. Modes, intervals and
 * periods are strings, and the issue and program lists are string arrays written as JSON arrays.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Models;

/// <summary>
/// The user properties sent with analytics events; members left null are not written.
/// </summary>
public class AmplitudeUserProperties
{
    /// <summary>
    /// These members have no attribute, so with the default serializer options the key is the
    /// property name itself, for example "DeviceName".
    /// </summary>
    public string DeviceName { get; set; }
    public string InstallationToken { get; set; }
    public string AffiliateId { get; set; }
    public string LicenseStatePremium { get; set; }
    public string LicenseStatePrivacy { get; set; }

    /// <summary>
    /// Written under the short key "AV". The property name does not appear in the output.
    /// </summary>
    [JsonPropertyName("AV")]
    public string AntiVirus { get; set; }

    public string AdvisorScore { get; set; }
    public string AdvisorStatus { get; set; }

    /// <summary>
    /// Every setting key carries the "Settings: " prefix, which sets it apart from the unprefixed
    /// members.
    /// </summary>
    [JsonPropertyName("Settings: ThreatIntelligence")]
    public bool? SettingsThreatIntelligenceEnabled { get; set; }

    [JsonPropertyName("Settings: ThreatIntelligencePeriod")]
    public string SettingsThreatIntelligencePeriod { get; set; }

    [JsonPropertyName("Settings: AutoUpdate")]
    public bool? SettingsAutoUpdateEnabled { get; set; }

    [JsonPropertyName("Settings: WindowsStartupLaunchBackground")]
    public bool? SettingsWindowsStartupLaunchBackgroundEnabled { get; set; }

    [JsonPropertyName("Settings: StartupRtpDelay")]
    public bool? SettingsStartupRtpDelayEnabled { get; set; }

    [JsonPropertyName("Settings: SelfProtectionModule")]
    public bool? SettingsSelfProtectionModuleEnabled { get; set; }

    [JsonPropertyName("Settings: SelfProtectionModuleEarlyStart")]
    public bool? SettingsSelfProtectionModuleEarlyStartEnabled { get; set; }

    [JsonPropertyName("Settings: RegisterWindowsSecurityCenter")]
    public bool? SettingsRegisterWindowsSecurityCenterEnabled { get; set; }

    [JsonPropertyName("Settings: DisplayTheme")]
    public string SettingsDisplayTheme { get; set; }

    [JsonPropertyName("Settings: EnhancedLogging")]
    public bool? SettingsEnhancedLoggingEnabled { get; set; }

    [JsonPropertyName("Settings: BetaUpdates")]
    public bool? SettingsBetaUpdatesEnabled { get; set; }

    /// <summary>
    /// The property name and the key differ here: SettingsThreatStatisticsTelemetryUsageEnabled is
    /// sent as "Settings: ThreatStatisticsAndUsageTelemetry". Trace a setting by its key, not by
    /// its property name.
    /// </summary>
    [JsonPropertyName("Settings: ThreatStatisticsAndUsageTelemetry")]
    public bool? SettingsThreatStatisticsTelemetryUsageEnabled { get; set; }

    [JsonPropertyName("Settings: ProxyServer")]
    public bool? SettingsProxyServerEnabled { get; set; }

    [JsonPropertyName("Settings: Language")]
    public string SettingsLanguage { get; set; }

    [JsonPropertyName("Settings: ScanForRootkits")]
    public bool? SettingsScanForRootkitsEnabled { get; set; }

    [JsonPropertyName("Settings: ScanArchives")]
    public bool? SettingsScanArchivesEnabled { get; set; }

    [JsonPropertyName("Settings: ScanAIDetections")]
    public bool? SettingsScanAiDetectionsEnabled { get; set; }

    /// <summary>
    /// Manual scan performance is a string mode, not an on/off switch.
    /// </summary>
    [JsonPropertyName("Settings: ScanManualPerformance")]
    public string SettingsManualScanPerformance { get; set; }

    [JsonPropertyName("Settings: ScanFromContextMenu")]
    public bool? SettingsScanFromContextMenuEnabled { get; set; }

    /// <summary>
    /// The PUP and PUM detection settings are strings, so they carry a mode rather than on or off.
    /// </summary>
    [JsonPropertyName("Settings: ScanDetectionsPups")]
    public string SettingsScanDetectionsPups { get; set; }

    [JsonPropertyName("Settings: ScanDetectionsPums")]
    public string SettingsScanDetectionsPums { get; set; }

    [JsonPropertyName("Settings: RtpWebProtection")]
    public bool? SettingsRtpWebProtectionEnabled { get; set; }

    [JsonPropertyName("Settings: RtpMalwareAndPupProtection")]
    public bool? SettingsRtpMalwareAndPupProtectionEnabled { get; set; }

    [JsonPropertyName("Settings: RtpAdvancedProtection")]
    public bool? SettingsRtpAdvancedProtectionEnabled { get; set; }

    [JsonPropertyName("Settings: RtpRansomwareProtection")]
    public bool? SettingsRtpRansomwareProtectionEnabled { get; set; }

    [JsonPropertyName("Settings: RtpExploitProtection")]
    public bool? SettingsRtpExploitProtectionEnabled { get; set; }

    [JsonPropertyName("Settings: RtpBlockMaliciousAttachments")]
    public bool? SettingsRtpBlockMaliciousAttachmentsEnabled { get; set; }

    [JsonPropertyName("Settings: RtpAutoQuarantine")]
    public bool? SettingsRtpAutoQuarantineEnabled { get; set; }

    [JsonPropertyName("Settings: RtpAutoUnquarantineFalsePositive")]
    public bool? SettingsRtpAutoUnquarantineFalsePositiveEnabled { get; set; }

    [JsonPropertyName("Settings: RtpBruteForceProtection")]
    public bool? SettingsRtpBruteForceProtectionEnabled { get; set; }

    [JsonPropertyName("Settings: RtpTamperProtection")]
    public bool? SettingsRtpTamperProtectionEnabled { get; set; }

    [JsonPropertyName("Settings: NotificationMonthlySecuritySummary")]
    public bool? SettingsNotificationMonthlySecuritySummaryEnabled { get; set; }

    [JsonPropertyName("Settings: NotificationRTPOff")]
    public bool? SettingsNotificationRTPOffEnabled { get; set; }

    /// <summary>
    /// Intervals and reminder day counts are strings, so their format is whatever the caller
    /// writes.
    /// </summary>
    [JsonPropertyName("Settings: NotificationCloseAfter")]
    public string SettingsNotificationCloseAfterInterval { get; set; }

    [JsonPropertyName("Settings: NotificationScanHasNotRun")]
    public bool? SettingsNotificationScanHasNotRunEnabled { get; set; }

    [JsonPropertyName("Settings: NotificationScanReminderDays")]
    public string SettingsNotificationScanReminderDays { get; set; }

    /// <summary>
    /// This member and SettingsNotificationScanCompleteNoThreats have no Enabled suffix, but they
    /// are the same kind of bool? switch.
    /// </summary>
    [JsonPropertyName("Settings: NotificationScanReminderDownloads")]
    public bool? SettingsNotificationScanReminderDownloads { get; set; }

    [JsonPropertyName("Settings: NotificationScanNewFilesDownloadsRemindMeIn")]
    public string SettingsNotificationScanNewFilesDownloadsRemindMeInInterval { get; set; }

    [JsonPropertyName("Settings: NotificationScanCompleteNoThreats")]
    public bool? SettingsNotificationScanCompleteNoThreats { get; set; }

    [JsonPropertyName("Settings: NotificationPlayMode")]
    public bool? SettingsNotificationPlayModeEnabled { get; set; }

    [JsonPropertyName("Settings: NotificationAdvisor")]
    public bool? SettingsNotificationAdvisorEnabled { get; set; }

    [JsonPropertyName("Settings: NotificationWhatsNew")]
    public bool? SettingsNotificationWhatsNewEnabled { get; set; }

    [JsonPropertyName("Settings: NotificationPromotionalMessages")]
    public bool? SettingsNotificationPromotionalMessagesEnabled { get; set; }

    /// <summary>
    /// Advisor issue names are split into open, resolved and ignored lists. Each array is written
    /// as a JSON array, and a null array is not written as [].
    /// </summary>
    public string[] AdvisorOpenIssues { get; set; }
    public string[] AdvisorResolvedIssues { get; set; }
    public string[] AdvisorIgnoredIssues { get; set; }
    public string PartnerName { get; set; }
    public string PartnerId { get; set; }
    public string[] RemoteDesktopPrograms { get; set; }

    /// <summary>
    /// The property name repeats Notification, but the key has it only once: "Settings:
    /// NotificationMWACThreatBlocked".
    /// </summary>
    [JsonPropertyName("Settings: NotificationMWACThreatBlocked")]
    public bool? SettingsNotificationNotificationMWACThreatBlocked { get; set; }

    [JsonPropertyName("Settings: NotificationMWACSuppressApp")]
    public bool? SettingsNotificationMWACSuppressApp { get; set; }

    [JsonPropertyName("Settings: NotificationRTPAutoQuarantined")]
    public bool? SettingsNotificationRTPAutoQuarantined { get; set; }

    [JsonPropertyName("Settings: NotificationARWAutoQuarantined")]
    public bool? SettingsNotificationARWAutoQuarantined { get; set; }

    [JsonPropertyName("Settings: NotificationAEThreatBlocked")]
    public bool? SettingsNotificationAEThreatBlocked { get; set; }

    [JsonPropertyName("Settings: NotificationVPN")]
    public bool? SettingsNotificationVPN { get; set; }

    [JsonPropertyName("Settings: NotificationWebcamAccess")]
    public bool? SettingsNotificationWebcamAccess { get; set; }

    /// <summary>
    /// Settings keys reappear after plain members, so the JSON order follows declaration order
    /// rather than grouping settings together.
    /// </summary>
    public string Architecture { get; set; }
    public string FreeMonthlyScan { get; set; }

    [JsonPropertyName("Settings: NotificationWFCBlocked")]
    public bool? SettingsNotificationWFCBlocked { get; set; }

    public string IdentityState { get; set; }
    /// <summary>
    /// Authorization and eligibility flags are bool?, so an unknown state stays null.
    /// </summary>
    public bool? IsAuthorized { get; set; }
    public bool? IsEligibleToActivateOtherDevices { get; set; }
    public bool? IsEligibleToBuyAdditionalSeats { get; set; }
    public string PremiumOwnership { get; set; }
    public string PrivacyOwnership { get; set; }
    public string AuthorizationTokenStatus { get; set; }
    /// <summary>
    /// LastInstallDate is a string, so its date format is set by whoever fills it.
    /// </summary>
    public string LastInstallDate { get; set; }
    public string EntitlementProductsCode { get; set; }
}
