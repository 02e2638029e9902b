using System.Text.Json.Serialization;

namespace PelvaZo.Data.Serialization;

public partial class AmplitudeJsonSerializerContext : JsonSerializerContext
{
    /// <summary>
    /// Writes one user-properties record as a flat JSON object, checking each member once in a
    /// fixed order. A member that is null is left out entirely rather than written as a JSON null,
    /// so the output holds only the values that were set. For example, a record with only
    /// DeviceName and SettingsAutoUpdateEnabled = false set comes out as two properties, and the
    /// false is kept because only null is skipped.
    /// </summary>
    private void AmplitudeUserPropertiesSerializeHandler(System.Text.Json.Utf8JsonWriter writer, global::PelvaZo.Services.Dto.Models.AmplitudeUserProperties? value)
    {
        // A null record becomes the JSON literal null instead of an empty object, so callers can
        // tell "no record" apart from "a record with nothing set".
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        // Every property below is written between this start and the matching end, and an early
        // exit anywhere in between would leave the writer with an unclosed object.
        writer.WriteStartObject();
        {
            // Each member is read into a local once, so the null check and the write see the same
            // value even if the getter computes it.
            string? valueDeviceName = value.DeviceName;
            if (valueDeviceName != null)
            {
                // Plain names come from the cached PropName_ fields, while the "Settings: " names
                // below are inline UTF-8 literals; either way the text written is the exact key
                // the analytics service receives, so renaming a C# member does not change the key.
                writer.WriteString(PropName_DeviceName, valueDeviceName);
            }
        }

        {
            string? valueInstallationToken = value.InstallationToken;
            if (valueInstallationToken != null)
            {
                writer.WriteString(PropName_InstallationToken, valueInstallationToken);
            }
        }

        {
            string? valueAffiliateId = value.AffiliateId;
            if (valueAffiliateId != null)
            {
                writer.WriteString(PropName_AffiliateId, valueAffiliateId);
            }
        }

        {
            string? valueLicenseStatePremium = value.LicenseStatePremium;
            if (valueLicenseStatePremium != null)
            {
                writer.WriteString(PropName_LicenseStatePremium, valueLicenseStatePremium);
            }
        }

        {
            string? valueLicenseStatePrivacy = value.LicenseStatePrivacy;
            if (valueLicenseStatePrivacy != null)
            {
                writer.WriteString(PropName_LicenseStatePrivacy, valueLicenseStatePrivacy);
            }
        }

        {
            // The member is AntiVirus but the key comes from PropName_AV, so the JSON key need not
            // match the member name.
            string? valueAntiVirus = value.AntiVirus;
            if (valueAntiVirus != null)
            {
                writer.WriteString(PropName_AV, valueAntiVirus);
            }
        }

        {
            // The score is written as a string, not a number, so whatever text the record holds is
            // passed through unchanged.
            string? valueAdvisorScore = value.AdvisorScore;
            if (valueAdvisorScore != null)
            {
                writer.WriteString(PropName_AdvisorScore, valueAdvisorScore);
            }
        }

        {
            string? valueAdvisorStatus = value.AdvisorStatus;
            if (valueAdvisorStatus != null)
            {
                writer.WriteString(PropName_AdvisorStatus, valueAdvisorStatus);
            }
        }

        {
            // Nullable booleans go through the NullableBoolean contract instead of WriteBoolean,
            // which keeps the same formatting rules as the rest of this context. The outer null
            // check means only true or false ever reaches it here.
            bool? valueSettingsThreatIntelligenceEnabled = value.SettingsThreatIntelligenceEnabled;
            if (valueSettingsThreatIntelligenceEnabled != null)
            {
                // The key contains a colon and a space; because it is a fixed UTF-8 literal it is
                // written as is, and a change to the text is a change to the key seen downstream.
                writer.WritePropertyName("Settings: ThreatIntelligence"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsThreatIntelligenceEnabled, NullableBoolean);
            }
        }

        {
            string? valueSettingsThreatIntelligencePeriod = value.SettingsThreatIntelligencePeriod;
            if (valueSettingsThreatIntelligencePeriod != null)
            {
                writer.WriteString("Settings: ThreatIntelligencePeriod"u8, valueSettingsThreatIntelligencePeriod);
            }
        }

        {
            bool? valueSettingsAutoUpdateEnabled = value.SettingsAutoUpdateEnabled;
            if (valueSettingsAutoUpdateEnabled != null)
            {
                writer.WritePropertyName("Settings: AutoUpdate"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsAutoUpdateEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsWindowsStartupLaunchBackgroundEnabled = value.SettingsWindowsStartupLaunchBackgroundEnabled;
            if (valueSettingsWindowsStartupLaunchBackgroundEnabled != null)
            {
                writer.WritePropertyName("Settings: WindowsStartupLaunchBackground"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsWindowsStartupLaunchBackgroundEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsStartupRtpDelayEnabled = value.SettingsStartupRtpDelayEnabled;
            if (valueSettingsStartupRtpDelayEnabled != null)
            {
                writer.WritePropertyName("Settings: StartupRtpDelay"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsStartupRtpDelayEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsSelfProtectionModuleEnabled = value.SettingsSelfProtectionModuleEnabled;
            if (valueSettingsSelfProtectionModuleEnabled != null)
            {
                writer.WritePropertyName("Settings: SelfProtectionModule"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsSelfProtectionModuleEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsSelfProtectionModuleEarlyStartEnabled = value.SettingsSelfProtectionModuleEarlyStartEnabled;
            if (valueSettingsSelfProtectionModuleEarlyStartEnabled != null)
            {
                writer.WritePropertyName("Settings: SelfProtectionModuleEarlyStart"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsSelfProtectionModuleEarlyStartEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsRegisterWindowsSecurityCenterEnabled = value.SettingsRegisterWindowsSecurityCenterEnabled;
            if (valueSettingsRegisterWindowsSecurityCenterEnabled != null)
            {
                writer.WritePropertyName("Settings: RegisterWindowsSecurityCenter"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsRegisterWindowsSecurityCenterEnabled, NullableBoolean);
            }
        }

        {
            string? valueSettingsDisplayTheme = value.SettingsDisplayTheme;
            if (valueSettingsDisplayTheme != null)
            {
                writer.WriteString("Settings: DisplayTheme"u8, valueSettingsDisplayTheme);
            }
        }

        {
            bool? valueSettingsEnhancedLoggingEnabled = value.SettingsEnhancedLoggingEnabled;
            if (valueSettingsEnhancedLoggingEnabled != null)
            {
                writer.WritePropertyName("Settings: EnhancedLogging"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsEnhancedLoggingEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsBetaUpdatesEnabled = value.SettingsBetaUpdatesEnabled;
            if (valueSettingsBetaUpdatesEnabled != null)
            {
                writer.WritePropertyName("Settings: BetaUpdates"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsBetaUpdatesEnabled, NullableBoolean);
            }
        }

        {
            // The member says ThreatStatisticsTelemetryUsage but the key says
            // ThreatStatisticsAndUsageTelemetry; the key text is what downstream consumers see.
            bool? valueSettingsThreatStatisticsTelemetryUsageEnabled = value.SettingsThreatStatisticsTelemetryUsageEnabled;
            if (valueSettingsThreatStatisticsTelemetryUsageEnabled != null)
            {
                writer.WritePropertyName("Settings: ThreatStatisticsAndUsageTelemetry"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsThreatStatisticsTelemetryUsageEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsProxyServerEnabled = value.SettingsProxyServerEnabled;
            if (valueSettingsProxyServerEnabled != null)
            {
                writer.WritePropertyName("Settings: ProxyServer"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsProxyServerEnabled, NullableBoolean);
            }
        }

        {
            string? valueSettingsLanguage = value.SettingsLanguage;
            if (valueSettingsLanguage != null)
            {
                writer.WriteString("Settings: Language"u8, valueSettingsLanguage);
            }
        }

        {
            bool? valueSettingsScanForRootkitsEnabled = value.SettingsScanForRootkitsEnabled;
            if (valueSettingsScanForRootkitsEnabled != null)
            {
                writer.WritePropertyName("Settings: ScanForRootkits"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsScanForRootkitsEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsScanArchivesEnabled = value.SettingsScanArchivesEnabled;
            if (valueSettingsScanArchivesEnabled != null)
            {
                writer.WritePropertyName("Settings: ScanArchives"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsScanArchivesEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsScanAiDetectionsEnabled = value.SettingsScanAiDetectionsEnabled;
            if (valueSettingsScanAiDetectionsEnabled != null)
            {
                // The key spells AIDetections in capitals while the member spells AiDetections.
                writer.WritePropertyName("Settings: ScanAIDetections"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsScanAiDetectionsEnabled, NullableBoolean);
            }
        }

        {
            // The member and key word order differ: ManualScanPerformance in the member,
            // ScanManualPerformance in the key.
            string? valueSettingsManualScanPerformance = value.SettingsManualScanPerformance;
            if (valueSettingsManualScanPerformance != null)
            {
                writer.WriteString("Settings: ScanManualPerformance"u8, valueSettingsManualScanPerformance);
            }
        }

        {
            bool? valueSettingsScanFromContextMenuEnabled = value.SettingsScanFromContextMenuEnabled;
            if (valueSettingsScanFromContextMenuEnabled != null)
            {
                writer.WritePropertyName("Settings: ScanFromContextMenu"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsScanFromContextMenuEnabled, NullableBoolean);
            }
        }

        {
            string? valueSettingsScanDetectionsPups = value.SettingsScanDetectionsPups;
            if (valueSettingsScanDetectionsPups != null)
            {
                writer.WriteString("Settings: ScanDetectionsPups"u8, valueSettingsScanDetectionsPups);
            }
        }

        {
            string? valueSettingsScanDetectionsPums = value.SettingsScanDetectionsPums;
            if (valueSettingsScanDetectionsPums != null)
            {
                writer.WriteString("Settings: ScanDetectionsPums"u8, valueSettingsScanDetectionsPums);
            }
        }

        {
            bool? valueSettingsRtpWebProtectionEnabled = value.SettingsRtpWebProtectionEnabled;
            if (valueSettingsRtpWebProtectionEnabled != null)
            {
                writer.WritePropertyName("Settings: RtpWebProtection"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsRtpWebProtectionEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsRtpMalwareAndPupProtectionEnabled = value.SettingsRtpMalwareAndPupProtectionEnabled;
            if (valueSettingsRtpMalwareAndPupProtectionEnabled != null)
            {
                writer.WritePropertyName("Settings: RtpMalwareAndPupProtection"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsRtpMalwareAndPupProtectionEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsRtpAdvancedProtectionEnabled = value.SettingsRtpAdvancedProtectionEnabled;
            if (valueSettingsRtpAdvancedProtectionEnabled != null)
            {
                writer.WritePropertyName("Settings: RtpAdvancedProtection"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsRtpAdvancedProtectionEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsRtpRansomwareProtectionEnabled = value.SettingsRtpRansomwareProtectionEnabled;
            if (valueSettingsRtpRansomwareProtectionEnabled != null)
            {
                writer.WritePropertyName("Settings: RtpRansomwareProtection"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsRtpRansomwareProtectionEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsRtpExploitProtectionEnabled = value.SettingsRtpExploitProtectionEnabled;
            if (valueSettingsRtpExploitProtectionEnabled != null)
            {
                writer.WritePropertyName("Settings: RtpExploitProtection"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsRtpExploitProtectionEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsRtpBlockMaliciousAttachmentsEnabled = value.SettingsRtpBlockMaliciousAttachmentsEnabled;
            if (valueSettingsRtpBlockMaliciousAttachmentsEnabled != null)
            {
                writer.WritePropertyName("Settings: RtpBlockMaliciousAttachments"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsRtpBlockMaliciousAttachmentsEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsRtpAutoQuarantineEnabled = value.SettingsRtpAutoQuarantineEnabled;
            if (valueSettingsRtpAutoQuarantineEnabled != null)
            {
                writer.WritePropertyName("Settings: RtpAutoQuarantine"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsRtpAutoQuarantineEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsRtpAutoUnquarantineFalsePositiveEnabled = value.SettingsRtpAutoUnquarantineFalsePositiveEnabled;
            if (valueSettingsRtpAutoUnquarantineFalsePositiveEnabled != null)
            {
                writer.WritePropertyName("Settings: RtpAutoUnquarantineFalsePositive"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsRtpAutoUnquarantineFalsePositiveEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsRtpBruteForceProtectionEnabled = value.SettingsRtpBruteForceProtectionEnabled;
            if (valueSettingsRtpBruteForceProtectionEnabled != null)
            {
                writer.WritePropertyName("Settings: RtpBruteForceProtection"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsRtpBruteForceProtectionEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsRtpTamperProtectionEnabled = value.SettingsRtpTamperProtectionEnabled;
            if (valueSettingsRtpTamperProtectionEnabled != null)
            {
                writer.WritePropertyName("Settings: RtpTamperProtection"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsRtpTamperProtectionEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsNotificationMonthlySecuritySummaryEnabled = value.SettingsNotificationMonthlySecuritySummaryEnabled;
            if (valueSettingsNotificationMonthlySecuritySummaryEnabled != null)
            {
                writer.WritePropertyName("Settings: NotificationMonthlySecuritySummary"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationMonthlySecuritySummaryEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsNotificationRTPOffEnabled = value.SettingsNotificationRTPOffEnabled;
            if (valueSettingsNotificationRTPOffEnabled != null)
            {
                writer.WritePropertyName("Settings: NotificationRTPOff"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationRTPOffEnabled, NullableBoolean);
            }
        }

        {
            // The member ends in Interval but the key ends at CloseAfter; the value is written as
            // whatever string the record holds.
            string? valueSettingsNotificationCloseAfterInterval = value.SettingsNotificationCloseAfterInterval;
            if (valueSettingsNotificationCloseAfterInterval != null)
            {
                writer.WriteString("Settings: NotificationCloseAfter"u8, valueSettingsNotificationCloseAfterInterval);
            }
        }

        {
            bool? valueSettingsNotificationScanHasNotRunEnabled = value.SettingsNotificationScanHasNotRunEnabled;
            if (valueSettingsNotificationScanHasNotRunEnabled != null)
            {
                writer.WritePropertyName("Settings: NotificationScanHasNotRun"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationScanHasNotRunEnabled, NullableBoolean);
            }
        }

        {
            // Day counts are held and sent as a string, so no number formatting or range check
            // applies here.
            string? valueSettingsNotificationScanReminderDays = value.SettingsNotificationScanReminderDays;
            if (valueSettingsNotificationScanReminderDays != null)
            {
                writer.WriteString("Settings: NotificationScanReminderDays"u8, valueSettingsNotificationScanReminderDays);
            }
        }

        {
            bool? valueSettingsNotificationScanReminderDownloads = value.SettingsNotificationScanReminderDownloads;
            if (valueSettingsNotificationScanReminderDownloads != null)
            {
                writer.WritePropertyName("Settings: NotificationScanReminderDownloads"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationScanReminderDownloads, NullableBoolean);
            }
        }

        {
            // The key drops the Interval suffix of the member name.
            string? valueSettingsNotificationScanNewFilesDownloadsRemindMeInInterval = value.SettingsNotificationScanNewFilesDownloadsRemindMeInInterval;
            if (valueSettingsNotificationScanNewFilesDownloadsRemindMeInInterval != null)
            {
                writer.WriteString("Settings: NotificationScanNewFilesDownloadsRemindMeIn"u8, valueSettingsNotificationScanNewFilesDownloadsRemindMeInInterval);
            }
        }

        {
            bool? valueSettingsNotificationScanCompleteNoThreats = value.SettingsNotificationScanCompleteNoThreats;
            if (valueSettingsNotificationScanCompleteNoThreats != null)
            {
                writer.WritePropertyName("Settings: NotificationScanCompleteNoThreats"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationScanCompleteNoThreats, NullableBoolean);
            }
        }

        {
            bool? valueSettingsNotificationPlayModeEnabled = value.SettingsNotificationPlayModeEnabled;
            if (valueSettingsNotificationPlayModeEnabled != null)
            {
                writer.WritePropertyName("Settings: NotificationPlayMode"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationPlayModeEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsNotificationAdvisorEnabled = value.SettingsNotificationAdvisorEnabled;
            if (valueSettingsNotificationAdvisorEnabled != null)
            {
                writer.WritePropertyName("Settings: NotificationAdvisor"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationAdvisorEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsNotificationWhatsNewEnabled = value.SettingsNotificationWhatsNewEnabled;
            if (valueSettingsNotificationWhatsNewEnabled != null)
            {
                writer.WritePropertyName("Settings: NotificationWhatsNew"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationWhatsNewEnabled, NullableBoolean);
            }
        }

        {
            bool? valueSettingsNotificationPromotionalMessagesEnabled = value.SettingsNotificationPromotionalMessagesEnabled;
            if (valueSettingsNotificationPromotionalMessagesEnabled != null)
            {
                writer.WritePropertyName("Settings: NotificationPromotionalMessages"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationPromotionalMessagesEnabled, NullableBoolean);
            }
        }

        {
            // A null array is omitted, but an empty array is still written as []. So "no data" and
            // "no issues" stay distinguishable.
            string[]? valueAdvisorOpenIssues = value.AdvisorOpenIssues;
            if (valueAdvisorOpenIssues != null)
            {
                writer.WritePropertyName(PropName_AdvisorOpenIssues);
                // The property name must be written first; the array handler then writes only the
                // value that belongs to it.
                StringArraySerializeHandler(writer, valueAdvisorOpenIssues);
            }
        }

        {
            string[]? valueAdvisorResolvedIssues = value.AdvisorResolvedIssues;
            if (valueAdvisorResolvedIssues != null)
            {
                writer.WritePropertyName(PropName_AdvisorResolvedIssues);
                StringArraySerializeHandler(writer, valueAdvisorResolvedIssues);
            }
        }

        {
            string[]? valueAdvisorIgnoredIssues = value.AdvisorIgnoredIssues;
            if (valueAdvisorIgnoredIssues != null)
            {
                writer.WritePropertyName(PropName_AdvisorIgnoredIssues);
                StringArraySerializeHandler(writer, valueAdvisorIgnoredIssues);
            }
        }

        {
            string? valuePartnerName = value.PartnerName;
            if (valuePartnerName != null)
            {
                writer.WriteString(PropName_PartnerName, valuePartnerName);
            }
        }

        {
            string? valuePartnerId = value.PartnerId;
            if (valuePartnerId != null)
            {
                writer.WriteString(PropName_PartnerId, valuePartnerId);
            }
        }

        {
            // The same omit-on-null, keep-empty-array rule holds for the list of remote desktop
            // programs.
            string[]? valueRemoteDesktopPrograms = value.RemoteDesktopPrograms;
            if (valueRemoteDesktopPrograms != null)
            {
                writer.WritePropertyName(PropName_RemoteDesktopPrograms);
                StringArraySerializeHandler(writer, valueRemoteDesktopPrograms);
            }
        }

        {
            // The member repeats Notification twice, but the key carries it once.
            bool? valueSettingsNotificationNotificationMWACThreatBlocked = value.SettingsNotificationNotificationMWACThreatBlocked;
            if (valueSettingsNotificationNotificationMWACThreatBlocked != null)
            {
                writer.WritePropertyName("Settings: NotificationMWACThreatBlocked"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationNotificationMWACThreatBlocked, NullableBoolean);
            }
        }

        {
            bool? valueSettingsNotificationMWACSuppressApp = value.SettingsNotificationMWACSuppressApp;
            if (valueSettingsNotificationMWACSuppressApp != null)
            {
                writer.WritePropertyName("Settings: NotificationMWACSuppressApp"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationMWACSuppressApp, NullableBoolean);
            }
        }

        {
            bool? valueSettingsNotificationRTPAutoQuarantined = value.SettingsNotificationRTPAutoQuarantined;
            if (valueSettingsNotificationRTPAutoQuarantined != null)
            {
                writer.WritePropertyName("Settings: NotificationRTPAutoQuarantined"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationRTPAutoQuarantined, NullableBoolean);
            }
        }

        {
            bool? valueSettingsNotificationARWAutoQuarantined = value.SettingsNotificationARWAutoQuarantined;
            if (valueSettingsNotificationARWAutoQuarantined != null)
            {
                writer.WritePropertyName("Settings: NotificationARWAutoQuarantined"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationARWAutoQuarantined, NullableBoolean);
            }
        }

        {
            bool? valueSettingsNotificationAEThreatBlocked = value.SettingsNotificationAEThreatBlocked;
            if (valueSettingsNotificationAEThreatBlocked != null)
            {
                writer.WritePropertyName("Settings: NotificationAEThreatBlocked"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationAEThreatBlocked, NullableBoolean);
            }
        }

        {
            bool? valueSettingsNotificationVPN = value.SettingsNotificationVPN;
            if (valueSettingsNotificationVPN != null)
            {
                writer.WritePropertyName("Settings: NotificationVPN"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationVPN, NullableBoolean);
            }
        }

        {
            bool? valueSettingsNotificationWebcamAccess = value.SettingsNotificationWebcamAccess;
            if (valueSettingsNotificationWebcamAccess != null)
            {
                writer.WritePropertyName("Settings: NotificationWebcamAccess"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationWebcamAccess, NullableBoolean);
            }
        }

        {
            string? valueArchitecture = value.Architecture;
            if (valueArchitecture != null)
            {
                writer.WriteString(PropName_Architecture, valueArchitecture);
            }
        }

        {
            string? valueFreeMonthlyScan = value.FreeMonthlyScan;
            if (valueFreeMonthlyScan != null)
            {
                writer.WriteString(PropName_FreeMonthlyScan, valueFreeMonthlyScan);
            }
        }

        {
            bool? valueSettingsNotificationWFCBlocked = value.SettingsNotificationWFCBlocked;
            if (valueSettingsNotificationWFCBlocked != null)
            {
                writer.WritePropertyName("Settings: NotificationWFCBlocked"u8);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueSettingsNotificationWFCBlocked, NullableBoolean);
            }
        }

        {
            string? valueIdentityState = value.IdentityState;
            if (valueIdentityState != null)
            {
                writer.WriteString(PropName_IdentityState, valueIdentityState);
            }
        }

        {
            // These account flags use the PropName_ fields rather than "Settings: " literals, so
            // they appear as top-level keys without that prefix.
            bool? valueIsAuthorized = value.IsAuthorized;
            if (valueIsAuthorized != null)
            {
                writer.WritePropertyName(PropName_IsAuthorized);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueIsAuthorized, NullableBoolean);
            }
        }

        {
            bool? valueIsEligibleToActivateOtherDevices = value.IsEligibleToActivateOtherDevices;
            if (valueIsEligibleToActivateOtherDevices != null)
            {
                writer.WritePropertyName(PropName_IsEligibleToActivateOtherDevices);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueIsEligibleToActivateOtherDevices, NullableBoolean);
            }
        }

        {
            bool? valueIsEligibleToBuyAdditionalSeats = value.IsEligibleToBuyAdditionalSeats;
            if (valueIsEligibleToBuyAdditionalSeats != null)
            {
                writer.WritePropertyName(PropName_IsEligibleToBuyAdditionalSeats);
                global::System.Text.Json.JsonSerializer.Serialize(writer, valueIsEligibleToBuyAdditionalSeats, NullableBoolean);
            }
        }

        {
            string? valuePremiumOwnership = value.PremiumOwnership;
            if (valuePremiumOwnership != null)
            {
                writer.WriteString(PropName_PremiumOwnership, valuePremiumOwnership);
            }
        }

        {
            string? valuePrivacyOwnership = value.PrivacyOwnership;
            if (valuePrivacyOwnership != null)
            {
                writer.WriteString(PropName_PrivacyOwnership, valuePrivacyOwnership);
            }
        }

        {
            string? valueAuthorizationTokenStatus = value.AuthorizationTokenStatus;
            if (valueAuthorizationTokenStatus != null)
            {
                writer.WriteString(PropName_AuthorizationTokenStatus, valueAuthorizationTokenStatus);
            }
        }

        {
            // The install date is taken as a preformatted string and written verbatim, so no date
            // format is applied here.
            string? valueLastInstallDate = value.LastInstallDate;
            if (valueLastInstallDate != null)
            {
                writer.WriteString(PropName_LastInstallDate, valueLastInstallDate);
            }
        }

        {
            string? valueEntitlementProductsCode = value.EntitlementProductsCode;
            if (valueEntitlementProductsCode != null)
            {
                writer.WriteString(PropName_EntitlementProductsCode, valueEntitlementProductsCode);
            }
        }

        // Closes the object opened at the top; the key order in the output always follows the
        // order of the blocks above.
        writer.WriteEndObject();
    }

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Models.ShredError> ShredError
    {
        // The contract is built on first access and stored in the field; later reads return the
        // cached instance. Two threads racing here may each fetch one, but both come from the same
        // Options.
        get => _ShredError ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Models.ShredError>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.Models.ShredError));
    }

    /// <summary>
    /// Builds the metadata for ShredError unless a converter registered at runtime already supplies
    /// it. In that case the converter's info is used and none of the object setup below runs.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Models.ShredError> Create_ShredError(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::PelvaZo.Services.Dto.Models.ShredError>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Models.ShredError> jsonTypeInfo))
        {
            // The setup describes a parameterless construction path plus setters, so deserialising
            // fills an empty ShredError property by property.
            var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::PelvaZo.Services.Dto.Models.ShredError>
            {
                // A fresh instance per read, so deserialised objects never share state.
                ObjectCreator = static () => new global::PelvaZo.Services.Dto.Models.ShredError(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => ShredErrorPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                ConstructorAttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Models.ShredError).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                SerializeHandler = ShredErrorSerializeHandler
            };

            // Number handling is left unset here, so the options passed in decide it.
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::PelvaZo.Services.Dto.Models.ShredError>(options, objectInfo);
            jsonTypeInfo.NumberHandling = null;
        }

        // This is set on both paths, including the runtime-converter one, so the returned info
        // always reports this context as its resolver.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Declares the two nullable int members of ShredError with their camel-case JSON keys,
    /// errorCode and filesCount. Reading maps those keys back to ErrorCode and FilesCount.
    /// </summary>
    private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] ShredErrorPropInit(global::System.Text.Json.JsonSerializerOptions options)
    {
        var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[]
        {
            global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int?>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.Models.ShredError),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.Models.ShredError)obj).ErrorCode,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.Models.ShredError)obj).ErrorCode = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ErrorCode",
                JsonPropertyName = "errorCode",
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Models.ShredError).GetProperty("ErrorCode", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(int?), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            }),
            global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int?>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.Models.ShredError),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.Models.ShredError)obj).FilesCount,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.Models.ShredError)obj).FilesCount = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FilesCount",
                JsonPropertyName = "filesCount",
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Models.ShredError).GetProperty("FilesCount", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(int?), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            }),
        };

        // The order of this array is the order the properties are declared to the serializer.
        return properties;
    }

    /// <summary>
    /// Fast-path writer for ShredError. Like the user-properties writer it skips null members, so {
    /// ErrorCode = 5, FilesCount = null } is written as {"errorCode":5}.
    /// </summary>
    private void ShredErrorSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::PelvaZo.Services.Dto.Models.ShredError? value)
    {
        // A null ShredError becomes the JSON null, not {}.
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();

        // A code of zero is not null and is still written; only a missing value is left out.
        int? valueErrorCode = value.ErrorCode;
        if (valueErrorCode != null)
        {
            // PropName_errorCode must hold the same camel-case key declared in ShredErrorPropInit,
            // or reading and writing would use different names.
            writer.WritePropertyName(PropName_errorCode);
            global::System.Text.Json.JsonSerializer.Serialize(writer, valueErrorCode, NullableInt32);
        }

        int? valueFilesCount = value.FilesCount;
        if (valueFilesCount != null)
        {
            writer.WritePropertyName(PropName_filesCount);
            global::System.Text.Json.JsonSerializer.Serialize(writer, valueFilesCount, NullableInt32);
        }

        // An instance with both members null comes out as {}.
        writer.WriteEndObject();
    }

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Models.ShredError[]> ShredErrorArray
    {
        // Same lazy caching as ShredError; the array contract is resolved through Options, which
        // gives it the element contract above for each item.
        get => _ShredErrorArray ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Models.ShredError[]>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.Models.ShredError[]));
    }
}
