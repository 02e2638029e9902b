#nullable enable
namespace PelvaZo.Data.Serialization;
public partial class AmplitudeJsonSerializerContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
{
    private void AmplitudeEventPropertiesSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::PelvaZo.Services.Dto.Models.AmplitudeEventProperties? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        {
            string? __value_Source = value.Source;
            if (__value_Source != null)
            {
                writer.WriteString(PropName_source, __value_Source);
            }
        }
        {
            string? __value_Category = value.Category;
            if (__value_Category != null)
            {
                writer.WriteString(PropName_category, __value_Category);
            }
        }
        {
            string? __value_Type = value.Type;
            if (__value_Type != null)
            {
                writer.WriteString(PropName_type, __value_Type);
            }
        }
        {
            string? __value_Content = value.Content;
            if (__value_Content != null)
            {
                writer.WriteString(PropName_content, __value_Content);
            }
        }
        {
            string? __value_Audience = value.Audience;
            if (__value_Audience != null)
            {
                writer.WriteString(PropName_audience, __value_Audience);
            }
        }
        {
            string? __value_Campaign = value.Campaign;
            if (__value_Campaign != null)
            {
                writer.WriteString(PropName_campaign, __value_Campaign);
            }
        }
        {
            string? __value_Variant = value.Variant;
            if (__value_Variant != null)
            {
                writer.WriteString(PropName_variant, __value_Variant);
            }
        }
        {
            string? __value_FlagKey = value.FlagKey;
            if (__value_FlagKey != null)
            {
                writer.WriteString(PropName_flag_key, __value_FlagKey);
            }
        }
        {
            string? __value_Url = value.Url;
            if (__value_Url != null)
            {
                writer.WriteString(PropName_url, __value_Url);
            }
        }
        {
            string? __value_Page = value.Page;
            if (__value_Page != null)
            {
                writer.WriteString(PropName_page, __value_Page);
            }
        }
        {
            string? __value_ScanType = value.ScanType;
            if (__value_ScanType != null)
            {
                writer.WriteString(PropName_scanType, __value_ScanType);
            }
        }
        {
            string? __value_ScanTrigger = value.ScanTrigger;
            if (__value_ScanTrigger != null)
            {
                writer.WriteString(PropName_scanTrigger, __value_ScanTrigger);
            }
        }
        {
            string? __value_ThreatsFound = value.ThreatsFound;
            if (__value_ThreatsFound != null)
            {
                writer.WriteString(PropName_threatsFound, __value_ThreatsFound);
            }
        }
        {
            string? __value_ThreatsQuarantined = value.ThreatsQuarantined;
            if (__value_ThreatsQuarantined != null)
            {
                writer.WriteString(PropName_threatsQuarantined, __value_ThreatsQuarantined);
            }
        }
        {
            int? __value_ItemsScanned = value.ItemsScanned;
            if (__value_ItemsScanned != null)
            {
                writer.WritePropertyName(PropName_itemsScanned);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_ItemsScanned, NullableInt32);
            }
        }
        {
            int? __value_ScanDurationSec = value.ScanDurationSec;
            if (__value_ScanDurationSec != null)
            {
                writer.WritePropertyName(PropName_scanDurationSec);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_ScanDurationSec, NullableInt32);
            }
        }
        {
            int? __value_BreachesFound = value.BreachesFound;
            if (__value_BreachesFound != null)
            {
                writer.WritePropertyName(PropName_breachesFound);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_BreachesFound, NullableInt32);
            }
        }
        {
            string? __value_Reason = value.Reason;
            if (__value_Reason != null)
            {
                writer.WriteString(PropName_reason, __value_Reason);
            }
        }
        {
            string? __value_Recommendations = value.Recommendations;
            if (__value_Recommendations != null)
            {
                writer.WriteString(PropName_recommendations, __value_Recommendations);
            }
        }
        {
            string? __value_CtaName = value.CtaName;
            if (__value_CtaName != null)
            {
                writer.WriteString(PropName_cta_name, __value_CtaName);
            }
        }
        {
            string? __value_ExperimentId = value.ExperimentId;
            if (__value_ExperimentId != null)
            {
                writer.WriteString(PropName_experimentId, __value_ExperimentId);
            }
        }
        {
            string? __value_IdtpStatus = value.IdtpStatus;
            if (__value_IdtpStatus != null)
            {
                writer.WriteString(PropName_idtpStatus, __value_IdtpStatus);
            }
        }
        {
            string? __value_Action = value.Action;
            if (__value_Action != null)
            {
                writer.WriteString(PropName_action, __value_Action);
            }
        }
        {
            string? __value_Direction = value.Direction;
            if (__value_Direction != null)
            {
                writer.WriteString(PropName_direction, __value_Direction);
            }
        }
        {
            string? __value_WhatsNewVersion = value.WhatsNewVersion;
            if (__value_WhatsNewVersion != null)
            {
                writer.WriteString(PropName_whatsNewVersion, __value_WhatsNewVersion);
            }
        }
        {
            string? __value_IsFirstActivation = value.IsFirstActivation;
            if (__value_IsFirstActivation != null)
            {
                writer.WriteString(PropName_isFirstActivation, __value_IsFirstActivation);
            }
        }
        {
            string? __value_DaysSincePurchase = value.DaysSincePurchase;
            if (__value_DaysSincePurchase != null)
            {
                writer.WriteString(PropName_daysSincePurchase, __value_DaysSincePurchase);
            }
        }
        {
            string? __value_DaysRemaining = value.DaysRemaining;
            if (__value_DaysRemaining != null)
            {
                writer.WriteString(PropName_days_remaining, __value_DaysRemaining);
            }
        }
        {
            string? __value_Duration = value.Duration;
            if (__value_Duration != null)
            {
                writer.WriteString(PropName_duration, __value_Duration);
            }
        }
        {
            string? __value_ItemsFilter = value.ItemsFilter;
            if (__value_ItemsFilter != null)
            {
                writer.WriteString(PropName_itemsFilter, __value_ItemsFilter);
            }
        }
        {
            string? __value_DirectionFilter = value.DirectionFilter;
            if (__value_DirectionFilter != null)
            {
                writer.WriteString(PropName_directionFilter, __value_DirectionFilter);
            }
        }
        {
            string? __value_ActionFilter = value.ActionFilter;
            if (__value_ActionFilter != null)
            {
                writer.WriteString(PropName_actionFilter, __value_ActionFilter);
            }
        }
        {
            long? __value_FileSize = value.FileSize;
            if (__value_FileSize != null)
            {
                writer.WritePropertyName(PropName_fileSize);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_FileSize, NullableInt64);
            }
        }
        {
            string? __value_Spotlight = value.Spotlight;
            if (__value_Spotlight != null)
            {
                writer.WriteString(PropName_spotlight, __value_Spotlight);
            }
        }
        {
            string? __value_FilesScannedShown = value.FilesScannedShown;
            if (__value_FilesScannedShown != null)
            {
                writer.WriteString(PropName_filesScannedShown, __value_FilesScannedShown);
            }
        }
        {
            string? __value_ProcessesMonitoredShown = value.ProcessesMonitoredShown;
            if (__value_ProcessesMonitoredShown != null)
            {
                writer.WriteString(PropName_processesMonitoredShown, __value_ProcessesMonitoredShown);
            }
        }
        {
            string? __value_ThreatsBlockedShown = value.ThreatsBlockedShown;
            if (__value_ThreatsBlockedShown != null)
            {
                writer.WriteString(PropName_threatsBlockedShown, __value_ThreatsBlockedShown);
            }
        }
        {
            string? __value_IssuesResolvedShown = value.IssuesResolvedShown;
            if (__value_IssuesResolvedShown != null)
            {
                writer.WriteString(PropName_issuesResolvedShown, __value_IssuesResolvedShown);
            }
        }
        {
            string? __value_Tab = value.Tab;
            if (__value_Tab != null)
            {
                writer.WriteString(PropName_tab, __value_Tab);
            }
        }
        {
            string? __value_ThreadId = value.ThreadId;
            if (__value_ThreadId != null)
            {
                writer.WriteString(PropName_threadId, __value_ThreadId);
            }
        }
        {
            string? __value_Verdict = value.Verdict;
            if (__value_Verdict != null)
            {
                writer.WriteString(PropName_verdict, __value_Verdict);
            }
        }
        {
            string? __value_TransactionSource = value.TransactionSource;
            if (__value_TransactionSource != null)
            {
                writer.WriteString(PropName_transactionSource, __value_TransactionSource);
            }
        }
        {
            string? __value_SubscriptionId = value.SubscriptionId;
            if (__value_SubscriptionId != null)
            {
                writer.WriteString(PropName_subscriptionId, __value_SubscriptionId);
            }
        }
        {
            int? __value_FilesNumber = value.FilesNumber;
            if (__value_FilesNumber != null)
            {
                writer.WritePropertyName(PropName_filesNumber);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_FilesNumber, NullableInt32);
            }
        }
        {
            long? __value_TotalSize = value.TotalSize;
            if (__value_TotalSize != null)
            {
                writer.WritePropertyName(PropName_totalSize);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_TotalSize, NullableInt64);
            }
        }
        {
            global::PelvaZo.Services.Dto.Models.ShredError[]? __value_ShredErrors = value.ShredErrors;
            if (__value_ShredErrors != null)
            {
                writer.WritePropertyName(PropName_shredErrors);
                ShredErrorArraySerializeHandler(writer, __value_ShredErrors);
            }
        }
        {
            int? __value_PremiumVolumeUsedPrev = value.PremiumVolumeUsedPrev;
            if (__value_PremiumVolumeUsedPrev != null)
            {
                writer.WritePropertyName(PropName_premiumVolumeUsedPrev);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_PremiumVolumeUsedPrev, NullableInt32);
            }
        }
        {
            int? __value_PremiumVolumeUsedNew = value.PremiumVolumeUsedNew;
            if (__value_PremiumVolumeUsedNew != null)
            {
                writer.WritePropertyName(PropName_premiumVolumeUsedNew);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_PremiumVolumeUsedNew, NullableInt32);
            }
        }
        {
            int? __value_PrivacyVolumeUsedPrev = value.PrivacyVolumeUsedPrev;
            if (__value_PrivacyVolumeUsedPrev != null)
            {
                writer.WritePropertyName(PropName_privacyVolumeUsedPrev);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_PrivacyVolumeUsedPrev, NullableInt32);
            }
        }
        {
            int? __value_PrivacyVolumeUsedNew = value.PrivacyVolumeUsedNew;
            if (__value_PrivacyVolumeUsedNew != null)
            {
                writer.WritePropertyName(PropName_privacyVolumeUsedNew);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_PrivacyVolumeUsedNew, NullableInt32);
            }
        }
        {
            int? __value_UIVolumeUsedPrev = value.UIVolumeUsedPrev;
            if (__value_UIVolumeUsedPrev != null)
            {
                writer.WritePropertyName(PropName_uiVolumeUsedPrev);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_UIVolumeUsedPrev, NullableInt32);
            }
        }
        {
            int? __value_UIVolumeUsedNew = value.UIVolumeUsedNew;
            if (__value_UIVolumeUsedNew != null)
            {
                writer.WritePropertyName(PropName_uiVolumeUsedNew);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_UIVolumeUsedNew, NullableInt32);
            }
        }
        {
            string? __value_Value = value.Value;
            if (__value_Value != null)
            {
                writer.WriteString(PropName_value, __value_Value);
            }
        }
        {
            string? __value_DfpReportStatus = value.DfpReportStatus;
            if (__value_DfpReportStatus != null)
            {
                writer.WriteString(PropName_dfpReportStatus, __value_DfpReportStatus);
            }
        }
        {
            bool? __value_DefaultSubscriptionAvailable = value.DefaultSubscriptionAvailable;
            if (__value_DefaultSubscriptionAvailable != null)
            {
                writer.WritePropertyName(PropName_defaultSubscriptionAvailable);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_DefaultSubscriptionAvailable, NullableBoolean);
            }
        }
        {
            string? __value_Status = value.Status;
            if (__value_Status != null)
            {
                writer.WriteString(PropName_status, __value_Status);
            }
        }
        {
            string? __value_PathName = value.PathName;
            if (__value_PathName != null)
            {
                writer.WriteString(PropName_pathname, __value_PathName);
            }
        }
        {
            int? __value_IrisMessageId = value.IrisMessageId;
            if (__value_IrisMessageId != null)
            {
                writer.WritePropertyName(PropName_irisMessageId);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_IrisMessageId, NullableInt32);
            }
        }
        {
            string? __value_IrisContent = value.IrisContent;
            if (__value_IrisContent != null)
            {
                writer.WriteString(PropName_irisContent, __value_IrisContent);
            }
        }
        {
            string? __value_IrisAudienceId = value.IrisAudienceId;
            if (__value_IrisAudienceId != null)
            {
                writer.WriteString(PropName_irisAudienceId, __value_IrisAudienceId);
            }
        }
        {
            string? __value_ProcessPath = value.ProcessPath;
            if (__value_ProcessPath != null)
            {
                writer.WriteString(PropName_processPath, __value_ProcessPath);
            }
        }
        {
            string? __value_App = value.App;
            if (__value_App != null)
            {
                writer.WriteString(PropName_app, __value_App);
            }
        }
        {
            string? __value_Site = value.Site;
            if (__value_Site != null)
            {
                writer.WriteString(PropName_site, __value_Site);
            }
        }
        {
            bool? __value_Whitelisted = value.Whitelisted;
            if (__value_Whitelisted != null)
            {
                writer.WritePropertyName(PropName_whitelisted);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_Whitelisted, NullableBoolean);
            }
        }
        {
            bool? __value_Notification = value.Notification;
            if (__value_Notification != null)
            {
                writer.WritePropertyName(PropName_notification);
                global::System.Text.Json.JsonSerializer.Serialize(writer, __value_Notification, NullableBoolean);
            }
        }
        writer.WriteEndObject();
    }

    /// <summary>The serialization metadata for <see cref="global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody" />.</summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody> AmplitudeRequestBody
    {
        get => _AmplitudeRequestBody ?? (_AmplitudeRequestBody = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody)));
    }

    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody> Create_AmplitudeRequestBody(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody> jsonTypeInfo))
        {
            var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody>
            {
                ObjectCreator = static () => new global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody(),
                PropertyMetadataInitializer = _ => AmplitudeRequestBodyPropInit(options),
                ConstructorAttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, global::System.Array.Empty<global::System.Type>(), null),
                SerializeHandler = AmplitudeRequestBodySerializeHandler
            };

            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            jsonTypeInfo.NumberHandling = null;
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] AmplitudeRequestBodyPropInit(global::System.Text.Json.JsonSerializerOptions options)
    {
        var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

        var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody)obj).ApiKey,
            Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody)obj).ApiKey = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "ApiKey",
            JsonPropertyName = "api_key",
            AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody).GetProperty("ApiKey", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
        };
        properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);

        var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::PelvaZo.Services.Dto.Models.AmplitudeEvent>>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody)obj).Events,
            Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody)obj).Events = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Events",
            JsonPropertyName = "events",
            AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody).GetProperty("Events", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.Collections.Generic.List<global::PelvaZo.Services.Dto.Models.AmplitudeEvent>), global::System.Array.Empty<global::System.Type>(), null),
        };
        properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::PelvaZo.Services.Dto.Models.AmplitudeEvent>>(options, info1);
        return properties;
    }

    private void AmplitudeRequestBodySerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::PelvaZo.Services.Dto.Models.AmplitudeRequestBody? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        {
            string? __value_ApiKey = value.ApiKey;
            if (__value_ApiKey != null)
            {
                writer.WriteString(PropName_api_key, __value_ApiKey);
            }
        }
        {
            global::System.Collections.Generic.List<global::PelvaZo.Services.Dto.Models.AmplitudeEvent>? __value_Events = value.Events;
            if (__value_Events != null)
            {
                writer.WritePropertyName(PropName_events);
                ListAmplitudeEventSerializeHandler(writer, __value_Events);
            }
        }
        writer.WriteEndObject();
    }

    /// <summary>The serialization metadata for <see cref="global::PelvaZo.Services.Dto.Models.AmplitudeUserProperties" />.</summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Models.AmplitudeUserProperties> AmplitudeUserProperties
    {
        get => _AmplitudeUserProperties ?? (_AmplitudeUserProperties = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Models.AmplitudeUserProperties>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.Models.AmplitudeUserProperties)));
    }

    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Models.AmplitudeUserProperties> Create_AmplitudeUserProperties(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::PelvaZo.Services.Dto.Models.AmplitudeUserProperties>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Models.AmplitudeUserProperties> jsonTypeInfo))
        {
            var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::PelvaZo.Services.Dto.Models.AmplitudeUserProperties>
            {
                ObjectCreator = static () => new global::PelvaZo.Services.Dto.Models.AmplitudeUserProperties(),
                PropertyMetadataInitializer = _ => AmplitudeUserPropertiesPropInit(options),
                ConstructorAttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Models.AmplitudeUserProperties).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, global::System.Array.Empty<global::System.Type>(), null),
                SerializeHandler = AmplitudeUserPropertiesSerializeHandler
            };

            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            jsonTypeInfo.NumberHandling = null;
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
