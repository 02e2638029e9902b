using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using PelvaZo.Core.Models;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;

namespace PelvaZo.Services.SerializerContexts.Settings;

public partial class CymeTroJsonContext : JsonSerializerContext
{
    /// <summary>
    /// Builds the serializer metadata for every ApplicationSettings property that goes to or from
    /// JSON, so settings can be read and written without runtime reflection over the type. Each
    /// entry pairs a property name with a typed getter and setter. When a property is added,
    /// removed or renamed on ApplicationSettings, this list has to change with it, or the new
    /// member is neither saved nor restored.
    /// </summary>
    private static JsonPropertyInfo[] ApplicationSettingsPropInit(JsonSerializerOptions options)
    {
        // The array length has to equal the number of entries filled below, indexes 0 through 45.
        // A smaller size throws IndexOutOfRangeException when the later slots are assigned. A
        // larger size leaves null slots at the end.
        JsonPropertyInfo[] properties = new JsonPropertyInfo[46];

        // SettingId is given a getter but no setter, so it is written out on save and skipped on
        // load. The value in memory after loading is whatever ApplicationSettings gives it, never
        // what the file holds. A setter is needed here before this field can round-trip.
        JsonPropertyInfoValues<int> propInfo0 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).SettingId,
            Setter = null,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "SettingId",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("SettingId", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(int), Array.Empty<Type>(), modifiers: null)
        };
        // The slot order is the order in which properties are written to JSON. Reading matches by
        // name, so reordering changes only the written layout, not what a loaded file restores.
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, propInfo0);

        // With JsonPropertyName left null, the JSON key comes from PropertyName, passed through
        // any naming policy set on the options. Renaming the C# property therefore changes the
        // stored key, and files saved earlier stop filling that field on load.
        JsonPropertyInfoValues<int> propInfo1 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).CountOnboardingSeen,
            Setter = static (obj, value) => ((ApplicationSettings)obj).CountOnboardingSeen = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "CountOnboardingSeen",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("CountOnboardingSeen", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(int), Array.Empty<Type>(), modifiers: null)
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, propInfo1);

        // The string setters use the null-forgiving operator, so a JSON null is stored as null
        // even when the property is declared non-nullable. Callers reading these strings after a
        // load should allow for null, and also for the unchanged default when the key is missing.
        JsonPropertyInfoValues<string?> propInfo2 = new JsonPropertyInfoValues<string?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).ActivationDateTime,
            Setter = static (obj, value) => ((ApplicationSettings)obj).ActivationDateTime = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ActivationDateTime",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("ActivationDateTime", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(string), Array.Empty<Type>(), modifiers: null)
        };
        properties[2] = JsonMetadataServices.CreatePropertyInfo(options, propInfo2);

        JsonPropertyInfoValues<string?> propInfo3 = new JsonPropertyInfoValues<string?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).DeactivationDateTime,
            Setter = static (obj, value) => ((ApplicationSettings)obj).DeactivationDateTime = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "DeactivationDateTime",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("DeactivationDateTime", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(string), Array.Empty<Type>(), modifiers: null)
        };
        properties[3] = JsonMetadataServices.CreatePropertyInfo(options, propInfo3);

        JsonPropertyInfoValues<bool> propInfo4 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).DashboardSeen,
            Setter = static (obj, value) => ((ApplicationSettings)obj).DashboardSeen = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "DashboardSeen",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("DashboardSeen", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        };
        properties[4] = JsonMetadataServices.CreatePropertyInfo(options, propInfo4);

        // DateTime values use the built-in converter because Converter is null. They are written
        // as ISO 8601 text and must be read back from that form. A property absent from the file
        // keeps whatever value ApplicationSettings starts with, which can be DateTime.MinValue.
        JsonPropertyInfoValues<DateTime> propInfo5 = new JsonPropertyInfoValues<DateTime>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).PremiumLicenseStateDateTime,
            Setter = static (obj, value) => ((ApplicationSettings)obj).PremiumLicenseStateDateTime = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "PremiumLicenseStateDateTime",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("PremiumLicenseStateDateTime", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(DateTime), Array.Empty<Type>(), modifiers: null)
        };
        properties[5] = JsonMetadataServices.CreatePropertyInfo(options, propInfo5);

        JsonPropertyInfoValues<bool> propInfo6 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).EmailCollected,
            Setter = static (obj, value) => ((ApplicationSettings)obj).EmailCollected = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "EmailCollected",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("EmailCollected", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        };
        properties[6] = JsonMetadataServices.CreatePropertyInfo(options, propInfo6);

        JsonPropertyInfoValues<string?> propInfo7 = new JsonPropertyInfoValues<string?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).LastExecutedOnVersion,
            Setter = static (obj, value) => ((ApplicationSettings)obj).LastExecutedOnVersion = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "LastExecutedOnVersion",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("LastExecutedOnVersion", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(string), Array.Empty<Type>(), modifiers: null)
        };
        properties[7] = JsonMetadataServices.CreatePropertyInfo(options, propInfo7);

        JsonPropertyInfoValues<string?> propInfo8 = new JsonPropertyInfoValues<string?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).Theme,
            Setter = static (obj, value) => ((ApplicationSettings)obj).Theme = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Theme",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("Theme", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(string), Array.Empty<Type>(), modifiers: null)
        };
        properties[8] = JsonMetadataServices.CreatePropertyInfo(options, propInfo8);

        // The "...LastShown" timestamps follow the same DateTime handling. Any spacing between
        // dialogs that is worked out from them depends on the Kind and offset surviving the round
        // trip through the built-in converter.
        JsonPropertyInfoValues<DateTime> propInfo9 = new JsonPropertyInfoValues<DateTime>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).TrialExpirationDialogLastShown,
            Setter = static (obj, value) => ((ApplicationSettings)obj).TrialExpirationDialogLastShown = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "TrialExpirationDialogLastShown",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("TrialExpirationDialogLastShown", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(DateTime), Array.Empty<Type>(), modifiers: null)
        };
        properties[9] = JsonMetadataServices.CreatePropertyInfo(options, propInfo9);

        JsonPropertyInfoValues<DateTime> propInfo10 = new JsonPropertyInfoValues<DateTime>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).SubscriptionExpirationDialogLastShown,
            Setter = static (obj, value) => ((ApplicationSettings)obj).SubscriptionExpirationDialogLastShown = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "SubscriptionExpirationDialogLastShown",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("SubscriptionExpirationDialogLastShown", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(DateTime), Array.Empty<Type>(), modifiers: null)
        };
        properties[10] = JsonMetadataServices.CreatePropertyInfo(options, propInfo10);

        JsonPropertyInfoValues<DateTime> propInfo11 = new JsonPropertyInfoValues<DateTime>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).AutoRenewFailedDialogLastShown,
            Setter = static (obj, value) => ((ApplicationSettings)obj).AutoRenewFailedDialogLastShown = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "AutoRenewFailedDialogLastShown",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("AutoRenewFailedDialogLastShown", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(DateTime), Array.Empty<Type>(), modifiers: null)
        };
        properties[11] = JsonMetadataServices.CreatePropertyInfo(options, propInfo11);

        JsonPropertyInfoValues<DateTime> propInfo12 = new JsonPropertyInfoValues<DateTime>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).MonthlySummaryDialogLastShown,
            Setter = static (obj, value) => ((ApplicationSettings)obj).MonthlySummaryDialogLastShown = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "MonthlySummaryDialogLastShown",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("MonthlySummaryDialogLastShown", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(DateTime), Array.Empty<Type>(), modifiers: null)
        };
        properties[12] = JsonMetadataServices.CreatePropertyInfo(options, propInfo12);

        // Integer properties use default NumberHandling, so the options decide whether quoted
        // numbers are accepted. Under plain defaults, a value such as "5" in quotes fails to load
        // where 5 succeeds.
        JsonPropertyInfoValues<int> propInfo13 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).HighScore,
            Setter = static (obj, value) => ((ApplicationSettings)obj).HighScore = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "HighScore",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("HighScore", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(int), Array.Empty<Type>(), modifiers: null)
        };
        properties[13] = JsonMetadataServices.CreatePropertyInfo(options, propInfo13);

        JsonPropertyInfoValues<bool> propInfo14 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).ShowWelcomeToMb5Dialog,
            Setter = static (obj, value) => ((ApplicationSettings)obj).ShowWelcomeToMb5Dialog = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ShowWelcomeToMb5Dialog",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("ShowWelcomeToMb5Dialog", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        };
        properties[14] = JsonMetadataServices.CreatePropertyInfo(options, propInfo14);

        JsonPropertyInfoValues<bool> propInfo15 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).StartupLicenseCheck,
            Setter = static (obj, value) => ((ApplicationSettings)obj).StartupLicenseCheck = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "StartupLicenseCheck",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("StartupLicenseCheck", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        };
        properties[15] = JsonMetadataServices.CreatePropertyInfo(options, propInfo15);

        JsonPropertyInfoValues<bool> propInfo16 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).WidenStrings,
            Setter = static (obj, value) => ((ApplicationSettings)obj).WidenStrings = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "WidenStrings",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("WidenStrings", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[16] = JsonMetadataServices.CreatePropertyInfo(options, propInfo16);

        JsonPropertyInfoValues<bool> propInfo17 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).IdentitySeen,
            Setter = static (obj, value) => ((ApplicationSettings)obj).IdentitySeen = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "IdentitySeen",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("IdentitySeen", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[17] = JsonMetadataServices.CreatePropertyInfo(options, propInfo17);

        JsonPropertyInfoValues<bool> propInfo18 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).PrivacyControlsSeen,
            Setter = static (obj, value) => ((ApplicationSettings)obj).PrivacyControlsSeen = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "PrivacyControlsSeen",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("PrivacyControlsSeen", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[18] = JsonMetadataServices.CreatePropertyInfo(options, propInfo18);

        JsonPropertyInfoValues<bool> propInfo19 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).WebcamMonitoringSeen,
            Setter = static (obj, value) => ((ApplicationSettings)obj).WebcamMonitoringSeen = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "WebcamMonitoringSeen",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("WebcamMonitoringSeen", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[19] = JsonMetadataServices.CreatePropertyInfo(options, propInfo19);

        JsonPropertyInfoValues<bool> propInfo20 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).ScamGuardSeen,
            Setter = static (obj, value) => ((ApplicationSettings)obj).ScamGuardSeen = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ScamGuardSeen",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("ScamGuardSeen", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[20] = JsonMetadataServices.CreatePropertyInfo(options, propInfo20);

        JsonPropertyInfoValues<bool> propInfo21 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).ScamGuardWelcomeScreenCompleted,
            Setter = static (obj, value) => ((ApplicationSettings)obj).ScamGuardWelcomeScreenCompleted = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ScamGuardWelcomeScreenCompleted",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("ScamGuardWelcomeScreenCompleted", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[21] = JsonMetadataServices.CreatePropertyInfo(options, propInfo21);

        JsonPropertyInfoValues<bool> propInfo22 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).ScamGuardUsed,
            Setter = static (obj, value) => ((ApplicationSettings)obj).ScamGuardUsed = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ScamGuardUsed",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("ScamGuardUsed", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[22] = JsonMetadataServices.CreatePropertyInfo(options, propInfo22);

        JsonPropertyInfoValues<bool> propInfo23 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).ForceTrialDialogInteraction,
            Setter = static (obj, value) => ((ApplicationSettings)obj).ForceTrialDialogInteraction = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ForceTrialDialogInteraction",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("ForceTrialDialogInteraction", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[23] = JsonMetadataServices.CreatePropertyInfo(options, propInfo23);

        JsonPropertyInfoValues<bool> propInfo24 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).FirstStartupCompleted,
            Setter = static (obj, value) => ((ApplicationSettings)obj).FirstStartupCompleted = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "FirstStartupCompleted",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("FirstStartupCompleted", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[24] = JsonMetadataServices.CreatePropertyInfo(options, propInfo24);

        // DFPScanCompleted is resolved through the options' type resolution, like every other
        // non-primitive here. Its own metadata, or a converter for it, has to be reachable from
        // this context, or building the property info fails at first use.
        JsonPropertyInfoValues<DFPScanCompleted> propInfo25 = new JsonPropertyInfoValues<DFPScanCompleted>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).DFPScanCompleted,
            Setter = static (obj, value) => ((ApplicationSettings)obj).DFPScanCompleted = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "DFPScanCompleted",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("DFPScanCompleted", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(DFPScanCompleted), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[25] = JsonMetadataServices.CreatePropertyInfo(options, propInfo25);

        JsonPropertyInfoValues<DateTime> propInfo26 = new JsonPropertyInfoValues<DateTime>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).IdentityActivateNow,
            Setter = static (obj, value) => ((ApplicationSettings)obj).IdentityActivateNow = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "IdentityActivateNow",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("IdentityActivateNow", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(DateTime), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[26] = JsonMetadataServices.CreatePropertyInfo(options, propInfo26);

        JsonPropertyInfoValues<DateTime> propInfo27 = new JsonPropertyInfoValues<DateTime>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).UpsellAfterScanDialogLastShown,
            Setter = static (obj, value) => ((ApplicationSettings)obj).UpsellAfterScanDialogLastShown = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "UpsellAfterScanDialogLastShown",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("UpsellAfterScanDialogLastShown", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(DateTime), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[27] = JsonMetadataServices.CreatePropertyInfo(options, propInfo27);

        JsonPropertyInfoValues<bool> propInfo28 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).ShowUpsellAfterScanDialog,
            Setter = static (obj, value) => ((ApplicationSettings)obj).ShowUpsellAfterScanDialog = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ShowUpsellAfterScanDialog",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("ShowUpsellAfterScanDialog", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[28] = JsonMetadataServices.CreatePropertyInfo(options, propInfo28);

        // DfpMessageIndex is written and read as a raw int. No range check happens here, so any
        // stored value, including a negative one, comes back unchanged.
        JsonPropertyInfoValues<int> propInfo29 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).DfpMessageIndex,
            Setter = static (obj, value) => ((ApplicationSettings)obj).DfpMessageIndex = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "DfpMessageIndex",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("DfpMessageIndex", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(int), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[29] = JsonMetadataServices.CreatePropertyInfo(options, propInfo29);

        JsonPropertyInfoValues<bool> propInfo30 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).WelcomePageCompleted,
            Setter = static (obj, value) => ((ApplicationSettings)obj).WelcomePageCompleted = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "WelcomePageCompleted",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("WelcomePageCompleted", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[30] = JsonMetadataServices.CreatePropertyInfo(options, propInfo30);

        JsonPropertyInfoValues<bool> propInfo31 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).PostInstallationFlowCompleted,
            Setter = static (obj, value) => ((ApplicationSettings)obj).PostInstallationFlowCompleted = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "PostInstallationFlowCompleted",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("PostInstallationFlowCompleted", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[31] = JsonMetadataServices.CreatePropertyInfo(options, propInfo31);

        JsonPropertyInfoValues<string?> propInfo32 = new JsonPropertyInfoValues<string?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).OmniscanStatus,
            Setter = static (obj, value) => ((ApplicationSettings)obj).OmniscanStatus = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "OmniscanStatus",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("OmniscanStatus", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(string), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[32] = JsonMetadataServices.CreatePropertyInfo(options, propInfo32);

        JsonPropertyInfoValues<string?> propInfo33 = new JsonPropertyInfoValues<string?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).OmniscanSection,
            Setter = static (obj, value) => ((ApplicationSettings)obj).OmniscanSection = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "OmniscanSection",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("OmniscanSection", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(string), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[33] = JsonMetadataServices.CreatePropertyInfo(options, propInfo33);

        JsonPropertyInfoValues<DateTime> propInfo34 = new JsonPropertyInfoValues<DateTime>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).LastUpdateTimestamp,
            Setter = static (obj, value) => ((ApplicationSettings)obj).LastUpdateTimestamp = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "LastUpdateTimestamp",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("LastUpdateTimestamp", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(DateTime), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[34] = JsonMetadataServices.CreatePropertyInfo(options, propInfo34);

        JsonPropertyInfoValues<int> propInfo35 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).OmniscanDetectionsCount,
            Setter = static (obj, value) => ((ApplicationSettings)obj).OmniscanDetectionsCount = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "OmniscanDetectionsCount",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("OmniscanDetectionsCount", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(int), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[35] = JsonMetadataServices.CreatePropertyInfo(options, propInfo35);

        JsonPropertyInfoValues<bool> propInfo36 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).WebcamMonitoring,
            Setter = static (obj, value) => ((ApplicationSettings)obj).WebcamMonitoring = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "WebcamMonitoring",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("WebcamMonitoring", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[36] = JsonMetadataServices.CreatePropertyInfo(options, propInfo36);

        JsonPropertyInfoValues<bool> propInfo37 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).IsAuthorized,
            Setter = static (obj, value) => ((ApplicationSettings)obj).IsAuthorized = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "IsAuthorized",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("IsAuthorized", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[37] = JsonMetadataServices.CreatePropertyInfo(options, propInfo37);

        JsonPropertyInfoValues<bool> propInfo38 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).WasVpnUsed,
            Setter = static (obj, value) => ((ApplicationSettings)obj).WasVpnUsed = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "WasVpnUsed",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("WasVpnUsed", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[38] = JsonMetadataServices.CreatePropertyInfo(options, propInfo38);

        JsonPropertyInfoValues<bool> propInfo39 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).FreeVpnUsed,
            Setter = static (obj, value) => ((ApplicationSettings)obj).FreeVpnUsed = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "FreeVpnUsed",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("FreeVpnUsed", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[39] = JsonMetadataServices.CreatePropertyInfo(options, propInfo39);

        JsonPropertyInfoValues<bool> propInfo40 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).FreeVpnAware,
            Setter = static (obj, value) => ((ApplicationSettings)obj).FreeVpnAware = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "FreeVpnAware",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("FreeVpnAware", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[40] = JsonMetadataServices.CreatePropertyInfo(options, propInfo40);

        JsonPropertyInfoValues<bool> propInfo41 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).ShowRootkitScanDisabledDialog,
            Setter = static (obj, value) => ((ApplicationSettings)obj).ShowRootkitScanDisabledDialog = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ShowRootkitScanDisabledDialog",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("ShowRootkitScanDisabledDialog", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[41] = JsonMetadataServices.CreatePropertyInfo(options, propInfo41);

        JsonPropertyInfoValues<bool> propInfo42 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).HadAvailableFreeVpn,
            Setter = static (obj, value) => ((ApplicationSettings)obj).HadAvailableFreeVpn = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "HadAvailableFreeVpn",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("HadAvailableFreeVpn", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[42] = JsonMetadataServices.CreatePropertyInfo(options, propInfo42);

        JsonPropertyInfoValues<bool> propInfo43 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).RootkitScanRemoved,
            Setter = static (obj, value) => ((ApplicationSettings)obj).RootkitScanRemoved = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "RootkitScanRemoved",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("RootkitScanRemoved", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[43] = JsonMetadataServices.CreatePropertyInfo(options, propInfo43);

        // CountOnboardingSeenMigrated is stored next to CountOnboardingSeen in slot 1. The two are
        // saved and loaded independently, with nothing here tying them together.
        JsonPropertyInfoValues<bool> propInfo44 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).CountOnboardingSeenMigrated,
            Setter = static (obj, value) => ((ApplicationSettings)obj).CountOnboardingSeenMigrated = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "CountOnboardingSeenMigrated",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("CountOnboardingSeenMigrated", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), Array.Empty<Type>(), modifiers: null)
        }; ;
        properties[44] = JsonMetadataServices.CreatePropertyInfo(options, propInfo44);

        // WindowLayout is declared nullable, so it may be written as JSON null and read back as
        // null. Its type needs its own metadata in this context. The setter assigns null through
        // without substituting a default.
        JsonPropertyInfoValues<WindowLayout?> propInfo45 = new JsonPropertyInfoValues<WindowLayout?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ApplicationSettings),
            Converter = null,
            Getter = static obj => ((ApplicationSettings)obj).WindowLayout,
            Setter = static (obj, value) => ((ApplicationSettings)obj).WindowLayout = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "WindowLayout",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ApplicationSettings).GetProperty("WindowLayout", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, typeof(WindowLayout), Array.Empty<Type>(), modifiers: null)
        }; ;
        // The AttributeProviderFactory lambdas are only invoked when attribute information is
        // asked for. The reflection lookup for each property runs lazily rather than during this
        // method. If a property is renamed without updating its string, that lookup returns null
        // instead of failing here.
        properties[45] = JsonMetadataServices.CreatePropertyInfo(options, propInfo45);

        // The caller receives the finished array. Slots 0 through 45 are all filled at this point.
        return properties;
    }
}
