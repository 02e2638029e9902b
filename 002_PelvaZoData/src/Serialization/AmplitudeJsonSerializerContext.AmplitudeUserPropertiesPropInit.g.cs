using System.CodeDom.Compiler;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using PelvaZo.Services.Dto.Models;

namespace PelvaZo.Data.Serialization
{
    [GeneratedCode("System.Text.Json.SourceGeneration", "10.0.13.11305")]
    [JsonSourceGenerationOptions(
        WriteIndented = false,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
    )]
    [JsonSerializable(typeof(AmplitudeEventProperties))]
    [JsonSerializable(typeof(AmplitudeUserProperties))]
    [JsonSerializable(typeof(AmplitudeEvent))]
    [JsonSerializable(typeof(AmplitudeRequestBody))]
    [JsonSerializable(typeof(AmplitudeEvaluationContext))]
    public partial class AmplitudeJsonSerializerContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        private static JsonPropertyInfo[] AmplitudeUserPropertiesPropInit(JsonSerializerOptions options)
        {
            JsonPropertyInfo[] properties = new JsonPropertyInfo[76];
            properties[0] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).DeviceName,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).DeviceName = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DeviceName",
                JsonPropertyName = "DeviceName",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("DeviceName", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[1] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).InstallationToken,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).InstallationToken = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "InstallationToken",
                JsonPropertyName = "InstallationToken",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("InstallationToken", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[2] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).AffiliateId,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).AffiliateId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AffiliateId",
                JsonPropertyName = "AffiliateId",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("AffiliateId", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[3] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).LicenseStatePremium,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).LicenseStatePremium = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LicenseStatePremium",
                JsonPropertyName = "LicenseStatePremium",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("LicenseStatePremium", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[4] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).LicenseStatePrivacy,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).LicenseStatePrivacy = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LicenseStatePrivacy",
                JsonPropertyName = "LicenseStatePrivacy",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("LicenseStatePrivacy", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[5] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).AntiVirus,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).AntiVirus = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AntiVirus",
                JsonPropertyName = "AV",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("AntiVirus", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[6] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).AdvisorScore,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).AdvisorScore = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AdvisorScore",
                JsonPropertyName = "AdvisorScore",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("AdvisorScore", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[7] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).AdvisorStatus,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).AdvisorStatus = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AdvisorStatus",
                JsonPropertyName = "AdvisorStatus",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("AdvisorStatus", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[8] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsThreatIntelligenceEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsThreatIntelligenceEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsThreatIntelligenceEnabled",
                JsonPropertyName = "Settings: ThreatIntelligence",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsThreatIntelligenceEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[9] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsThreatIntelligencePeriod,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsThreatIntelligencePeriod = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsThreatIntelligencePeriod",
                JsonPropertyName = "Settings: ThreatIntelligencePeriod",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsThreatIntelligencePeriod", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[10] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsAutoUpdateEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsAutoUpdateEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsAutoUpdateEnabled",
                JsonPropertyName = "Settings: AutoUpdate",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsAutoUpdateEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[11] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsWindowsStartupLaunchBackgroundEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsWindowsStartupLaunchBackgroundEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsWindowsStartupLaunchBackgroundEnabled",
                JsonPropertyName = "Settings: WindowsStartupLaunchBackground",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsWindowsStartupLaunchBackgroundEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[12] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsStartupRtpDelayEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsStartupRtpDelayEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsStartupRtpDelayEnabled",
                JsonPropertyName = "Settings: StartupRtpDelay",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsStartupRtpDelayEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[13] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsSelfProtectionModuleEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsSelfProtectionModuleEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsSelfProtectionModuleEnabled",
                JsonPropertyName = "Settings: SelfProtectionModule",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsSelfProtectionModuleEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[14] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsSelfProtectionModuleEarlyStartEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsSelfProtectionModuleEarlyStartEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsSelfProtectionModuleEarlyStartEnabled",
                JsonPropertyName = "Settings: SelfProtectionModuleEarlyStart",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsSelfProtectionModuleEarlyStartEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[15] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsRegisterWindowsSecurityCenterEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsRegisterWindowsSecurityCenterEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsRegisterWindowsSecurityCenterEnabled",
                JsonPropertyName = "Settings: RegisterWindowsSecurityCenter",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsRegisterWindowsSecurityCenterEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[16] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsDisplayTheme,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsDisplayTheme = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsDisplayTheme",
                JsonPropertyName = "Settings: DisplayTheme",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsDisplayTheme", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[17] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsEnhancedLoggingEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsEnhancedLoggingEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsEnhancedLoggingEnabled",
                JsonPropertyName = "Settings: EnhancedLogging",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsEnhancedLoggingEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[18] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsBetaUpdatesEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsBetaUpdatesEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsBetaUpdatesEnabled",
                JsonPropertyName = "Settings: BetaUpdates",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsBetaUpdatesEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[19] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsThreatStatisticsTelemetryUsageEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsThreatStatisticsTelemetryUsageEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsThreatStatisticsTelemetryUsageEnabled",
                JsonPropertyName = "Settings: ThreatStatisticsAndUsageTelemetry",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsThreatStatisticsTelemetryUsageEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[20] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsProxyServerEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsProxyServerEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsProxyServerEnabled",
                JsonPropertyName = "Settings: ProxyServer",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsProxyServerEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[21] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsLanguage,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsLanguage = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsLanguage",
                JsonPropertyName = "Settings: Language",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsLanguage", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[22] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsScanForRootkitsEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsScanForRootkitsEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsScanForRootkitsEnabled",
                JsonPropertyName = "Settings: ScanForRootkits",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsScanForRootkitsEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[23] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsScanArchivesEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsScanArchivesEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsScanArchivesEnabled",
                JsonPropertyName = "Settings: ScanArchives",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsScanArchivesEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[24] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsScanAiDetectionsEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsScanAiDetectionsEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsScanAiDetectionsEnabled",
                JsonPropertyName = "Settings: ScanAIDetections",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsScanAiDetectionsEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[25] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsManualScanPerformance,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsManualScanPerformance = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsManualScanPerformance",
                JsonPropertyName = "Settings: ScanManualPerformance",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsManualScanPerformance", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[26] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsScanFromContextMenuEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsScanFromContextMenuEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsScanFromContextMenuEnabled",
                JsonPropertyName = "Settings: ScanFromContextMenu",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsScanFromContextMenuEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[27] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsScanDetectionsPups,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsScanDetectionsPups = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsScanDetectionsPups",
                JsonPropertyName = "Settings: ScanDetectionsPups",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsScanDetectionsPups", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[28] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsScanDetectionsPums,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsScanDetectionsPums = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsScanDetectionsPums",
                JsonPropertyName = "Settings: ScanDetectionsPums",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsScanDetectionsPums", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[29] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsRtpWebProtectionEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsRtpWebProtectionEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsRtpWebProtectionEnabled",
                JsonPropertyName = "Settings: RtpWebProtection",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsRtpWebProtectionEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[30] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsRtpMalwareAndPupProtectionEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsRtpMalwareAndPupProtectionEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsRtpMalwareAndPupProtectionEnabled",
                JsonPropertyName = "Settings: RtpMalwareAndPupProtection",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsRtpMalwareAndPupProtectionEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[31] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsRtpAdvancedProtectionEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsRtpAdvancedProtectionEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsRtpAdvancedProtectionEnabled",
                JsonPropertyName = "Settings: RtpAdvancedProtection",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsRtpAdvancedProtectionEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[32] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsRtpRansomwareProtectionEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsRtpRansomwareProtectionEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsRtpRansomwareProtectionEnabled",
                JsonPropertyName = "Settings: RtpRansomwareProtection",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsRtpRansomwareProtectionEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[33] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsRtpExploitProtectionEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsRtpExploitProtectionEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsRtpExploitProtectionEnabled",
                JsonPropertyName = "Settings: RtpExploitProtection",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsRtpExploitProtectionEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[34] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsRtpBlockMaliciousAttachmentsEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsRtpBlockMaliciousAttachmentsEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsRtpBlockMaliciousAttachmentsEnabled",
                JsonPropertyName = "Settings: RtpBlockMaliciousAttachments",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsRtpBlockMaliciousAttachmentsEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[35] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsRtpAutoQuarantineEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsRtpAutoQuarantineEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsRtpAutoQuarantineEnabled",
                JsonPropertyName = "Settings: RtpAutoQuarantine",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsRtpAutoQuarantineEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[36] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsRtpAutoUnquarantineFalsePositiveEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsRtpAutoUnquarantineFalsePositiveEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsRtpAutoUnquarantineFalsePositiveEnabled",
                JsonPropertyName = "Settings: RtpAutoUnquarantineFalsePositive",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsRtpAutoUnquarantineFalsePositiveEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[37] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsRtpBruteForceProtectionEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsRtpBruteForceProtectionEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsRtpBruteForceProtectionEnabled",
                JsonPropertyName = "Settings: RtpBruteForceProtection",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsRtpBruteForceProtectionEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[38] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsRtpTamperProtectionEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsRtpTamperProtectionEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsRtpTamperProtectionEnabled",
                JsonPropertyName = "Settings: RtpTamperProtection",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsRtpTamperProtectionEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[39] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationMonthlySecuritySummaryEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationMonthlySecuritySummaryEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationMonthlySecuritySummaryEnabled",
                JsonPropertyName = "Settings: NotificationMonthlySecuritySummary",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationMonthlySecuritySummaryEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[40] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationRTPOffEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationRTPOffEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationRTPOffEnabled",
                JsonPropertyName = "Settings: NotificationRTPOff",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationRTPOffEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[41] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationCloseAfterInterval,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationCloseAfterInterval = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationCloseAfterInterval",
                JsonPropertyName = "Settings: NotificationCloseAfter",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationCloseAfterInterval", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[42] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationScanHasNotRunEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationScanHasNotRunEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationScanHasNotRunEnabled",
                JsonPropertyName = "Settings: NotificationScanHasNotRun",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationScanHasNotRunEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[43] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationScanReminderDays,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationScanReminderDays = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationScanReminderDays",
                JsonPropertyName = "Settings: NotificationScanReminderDays",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationScanReminderDays", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[44] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationScanReminderDownloads,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationScanReminderDownloads = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationScanReminderDownloads",
                JsonPropertyName = "Settings: NotificationScanReminderDownloads",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationScanReminderDownloads", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[45] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationScanNewFilesDownloadsRemindMeInInterval,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationScanNewFilesDownloadsRemindMeInInterval = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationScanNewFilesDownloadsRemindMeInInterval",
                JsonPropertyName = "Settings: NotificationScanNewFilesDownloadsRemindMeIn",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationScanNewFilesDownloadsRemindMeInInterval", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[46] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationScanCompleteNoThreats,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationScanCompleteNoThreats = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationScanCompleteNoThreats",
                JsonPropertyName = "Settings: NotificationScanCompleteNoThreats",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationScanCompleteNoThreats", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[47] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationPlayModeEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationPlayModeEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationPlayModeEnabled",
                JsonPropertyName = "Settings: NotificationPlayMode",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationPlayModeEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[48] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationAdvisorEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationAdvisorEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationAdvisorEnabled",
                JsonPropertyName = "Settings: NotificationAdvisor",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationAdvisorEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[49] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationWhatsNewEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationWhatsNewEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationWhatsNewEnabled",
                JsonPropertyName = "Settings: NotificationWhatsNew",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationWhatsNewEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[50] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationPromotionalMessagesEnabled,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationPromotionalMessagesEnabled = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationPromotionalMessagesEnabled",
                JsonPropertyName = "Settings: NotificationPromotionalMessages",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationPromotionalMessagesEnabled", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[51] = JsonMetadataServices.CreatePropertyInfo<string[]>(options, new JsonPropertyInfoValues<string[]>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).AdvisorOpenIssues,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).AdvisorOpenIssues = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AdvisorOpenIssues",
                JsonPropertyName = "AdvisorOpenIssues",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("AdvisorOpenIssues", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string[]), [], null)
            });
            properties[52] = JsonMetadataServices.CreatePropertyInfo<string[]>(options, new JsonPropertyInfoValues<string[]>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).AdvisorResolvedIssues,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).AdvisorResolvedIssues = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AdvisorResolvedIssues",
                JsonPropertyName = "AdvisorResolvedIssues",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("AdvisorResolvedIssues", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string[]), [], null)
            });
            properties[53] = JsonMetadataServices.CreatePropertyInfo<string[]>(options, new JsonPropertyInfoValues<string[]>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).AdvisorIgnoredIssues,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).AdvisorIgnoredIssues = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AdvisorIgnoredIssues",
                JsonPropertyName = "AdvisorIgnoredIssues",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("AdvisorIgnoredIssues", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string[]), [], null)
            });
            properties[54] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).PartnerName,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).PartnerName = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PartnerName",
                JsonPropertyName = "PartnerName",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("PartnerName", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[55] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).PartnerId,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).PartnerId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PartnerId",
                JsonPropertyName = "PartnerId",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("PartnerId", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[56] = JsonMetadataServices.CreatePropertyInfo<string[]>(options, new JsonPropertyInfoValues<string[]>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).RemoteDesktopPrograms,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).RemoteDesktopPrograms = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "RemoteDesktopPrograms",
                JsonPropertyName = "RemoteDesktopPrograms",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("RemoteDesktopPrograms", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string[]), [], null)
            });
            properties[57] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationNotificationMWACThreatBlocked,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationNotificationMWACThreatBlocked = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationNotificationMWACThreatBlocked",
                JsonPropertyName = "Settings: NotificationMWACThreatBlocked",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationNotificationMWACThreatBlocked", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[58] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationMWACSuppressApp,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationMWACSuppressApp = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationMWACSuppressApp",
                JsonPropertyName = "Settings: NotificationMWACSuppressApp",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationMWACSuppressApp", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[59] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationRTPAutoQuarantined,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationRTPAutoQuarantined = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationRTPAutoQuarantined",
                JsonPropertyName = "Settings: NotificationRTPAutoQuarantined",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationRTPAutoQuarantined", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[60] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationARWAutoQuarantined,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationARWAutoQuarantined = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationARWAutoQuarantined",
                JsonPropertyName = "Settings: NotificationARWAutoQuarantined",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationARWAutoQuarantined", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[61] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationAEThreatBlocked,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationAEThreatBlocked = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationAEThreatBlocked",
                JsonPropertyName = "Settings: NotificationAEThreatBlocked",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationAEThreatBlocked", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[62] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationVPN,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationVPN = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationVPN",
                JsonPropertyName = "Settings: NotificationVPN",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationVPN", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[63] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationWebcamAccess,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationWebcamAccess = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationWebcamAccess",
                JsonPropertyName = "Settings: NotificationWebcamAccess",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationWebcamAccess", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[64] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).Architecture,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).Architecture = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Architecture",
                JsonPropertyName = "Architecture",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("Architecture", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[65] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).FreeMonthlyScan,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).FreeMonthlyScan = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FreeMonthlyScan",
                JsonPropertyName = "FreeMonthlyScan",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("FreeMonthlyScan", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[66] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).SettingsNotificationWFCBlocked,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).SettingsNotificationWFCBlocked = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingsNotificationWFCBlocked",
                JsonPropertyName = "Settings: NotificationWFCBlocked",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("SettingsNotificationWFCBlocked", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[67] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).IdentityState,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).IdentityState = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IdentityState",
                JsonPropertyName = "IdentityState",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("IdentityState", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[68] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).IsAuthorized,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).IsAuthorized = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsAuthorized",
                JsonPropertyName = "IsAuthorized",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("IsAuthorized", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[69] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).IsEligibleToActivateOtherDevices,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).IsEligibleToActivateOtherDevices = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsEligibleToActivateOtherDevices",
                JsonPropertyName = "IsEligibleToActivateOtherDevices",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("IsEligibleToActivateOtherDevices", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[70] = JsonMetadataServices.CreatePropertyInfo<bool?>(options, new JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).IsEligibleToBuyAdditionalSeats,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).IsEligibleToBuyAdditionalSeats = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsEligibleToBuyAdditionalSeats",
                JsonPropertyName = "IsEligibleToBuyAdditionalSeats",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("IsEligibleToBuyAdditionalSeats", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool?), [], null)
            });
            properties[71] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).PremiumOwnership,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).PremiumOwnership = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PremiumOwnership",
                JsonPropertyName = "PremiumOwnership",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("PremiumOwnership", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[72] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).PrivacyOwnership,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).PrivacyOwnership = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PrivacyOwnership",
                JsonPropertyName = "PrivacyOwnership",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("PrivacyOwnership", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[73] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).AuthorizationTokenStatus,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).AuthorizationTokenStatus = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AuthorizationTokenStatus",
                JsonPropertyName = "AuthorizationTokenStatus",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("AuthorizationTokenStatus", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[74] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).LastInstallDate,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).LastInstallDate = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LastInstallDate",
                JsonPropertyName = "LastInstallDate",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("LastInstallDate", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            properties[75] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AmplitudeUserProperties),
                Converter = null,
                Getter = static (obj) => ((AmplitudeUserProperties)obj).EntitlementProductsCode,
                Setter = static (obj, value) => ((AmplitudeUserProperties)obj).EntitlementProductsCode = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "EntitlementProductsCode",
                JsonPropertyName = "EntitlementProductsCode",
                AttributeProviderFactory = static () => typeof(AmplitudeUserProperties).GetProperty("EntitlementProductsCode", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
            });
            return properties;
        }
    }
}
