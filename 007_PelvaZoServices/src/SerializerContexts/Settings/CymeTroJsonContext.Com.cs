namespace PelvaZo.Services.SerializerContexts.Settings;

using PelvaZo.Services.Dto;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

public partial class CymeTroJsonContext
{
    private static JsonPropertyInfo[] ToolsSettingsPropInit(JsonSerializerOptions options)
    {
        var properties = new JsonPropertyInfo[8];
        var info0 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.ToolsSettings),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.ToolsSettings)obj).SettingId,
            Setter = null,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "SettingId",
            JsonPropertyName = null
#if NET10_0_OR_GREATER
            ,AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.ToolsSettings).GetProperty("SettingId", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
#endif
        };
        properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, info0);
        var info1 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.ToolsSettings),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.ToolsSettings)obj).SystemTweaksWarningAccepted,
            Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.ToolsSettings)obj).SystemTweaksWarningAccepted = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "SystemTweaksWarningAccepted",
            JsonPropertyName = null
#if NET10_0_OR_GREATER
            ,AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.ToolsSettings).GetProperty("SystemTweaksWarningAccepted", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(bool), Array.Empty<Type>(), null)
#endif
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo<bool>(options, info1);
        var info2 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.ToolsSettings),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.ToolsSettings)obj).SystemWarningBannerDismissed,
            Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.ToolsSettings)obj).SystemWarningBannerDismissed = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "SystemWarningBannerDismissed",
            JsonPropertyName = null
#if NET10_0_OR_GREATER
            ,AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.ToolsSettings).GetProperty("SystemWarningBannerDismissed", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(bool), Array.Empty<Type>(), null)
#endif
        };
        properties[2] = JsonMetadataServices.CreatePropertyInfo<bool>(options, info2);
        var info3 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.ToolsSettings),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.ToolsSettings)obj).ToolsWarningAccepted,
            Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.ToolsSettings)obj).ToolsWarningAccepted = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ToolsWarningAccepted",
            JsonPropertyName = null
#if NET10_0_OR_GREATER
            ,AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.ToolsSettings).GetProperty("ToolsWarningAccepted", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(bool), Array.Empty<Type>(), null)
#endif
        };
        properties[3] = JsonMetadataServices.CreatePropertyInfo<bool>(options, info3);
        var info4 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.ToolsSettings),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.ToolsSettings)obj).ToolsWarningBannerDismissed,
            Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.ToolsSettings)obj).ToolsWarningBannerDismissed = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ToolsWarningBannerDismissed",
            JsonPropertyName = null
#if NET10_0_OR_GREATER
            ,AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.ToolsSettings).GetProperty("ToolsWarningBannerDismissed", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(bool), Array.Empty<Type>(), null)
#endif
        };
        properties[4] = JsonMetadataServices.CreatePropertyInfo<bool>(options, info4);
        var info5 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.ToolsSettings),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.ToolsSettings)obj).DontRemindStartupApplicationsDialog,
            Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.ToolsSettings)obj).DontRemindStartupApplicationsDialog = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "DontRemindStartupApplicationsDialog",
            JsonPropertyName = null
#if NET10_0_OR_GREATER
            ,AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.ToolsSettings).GetProperty("DontRemindStartupApplicationsDialog", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(bool), Array.Empty<Type>(), null)
#endif
        };
        properties[5] = JsonMetadataServices.CreatePropertyInfo<bool>(options, info5);
        var info6 = new JsonPropertyInfoValues<bool>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.ToolsSettings),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.ToolsSettings)obj).ToolsSeen,
            Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.ToolsSettings)obj).ToolsSeen = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ToolsSeen",
            JsonPropertyName = null
#if NET10_0_OR_GREATER
            ,AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.ToolsSettings).GetProperty("ToolsSeen", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(bool), Array.Empty<Type>(), null)
#endif
        };
        properties[6] = JsonMetadataServices.CreatePropertyInfo<bool>(options, info6);
        var info7 = new JsonPropertyInfoValues<global::System.Collections.Generic.Dictionary<string, byte[]>?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.ToolsSettings),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.ToolsSettings)obj).StartupApprovedValuesBackups,
            Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.ToolsSettings)obj).StartupApprovedValuesBackups = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "StartupApprovedValuesBackups",
            JsonPropertyName = null
#if NET10_0_OR_GREATER
            ,AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.ToolsSettings).GetProperty("StartupApprovedValuesBackups", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(global::System.Collections.Generic.Dictionary<string, byte[]>), Array.Empty<Type>(), null)
#endif
        };
        properties[7] = JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.Dictionary<string, byte[]>?>(options, info7);
        return properties;
    }

    private void ToolsSettingsSerializeHandler(Utf8JsonWriter writer, global::PelvaZo.Services.Dto.ToolsSettings? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        writer.WriteNumber(PropName_SettingId, value.SettingId);
        writer.WriteBoolean(PropName_SystemTweaksWarningAccepted, value.SystemTweaksWarningAccepted);
        writer.WriteBoolean(PropName_SystemWarningBannerDismissed, value.SystemWarningBannerDismissed);
        writer.WriteBoolean(PropName_ToolsWarningAccepted, value.ToolsWarningAccepted);
        writer.WriteBoolean(PropName_ToolsWarningBannerDismissed, value.ToolsWarningBannerDismissed);
        writer.WriteBoolean(PropName_DontRemindStartupApplicationsDialog, value.DontRemindStartupApplicationsDialog);
        writer.WriteBoolean(PropName_ToolsSeen, value.ToolsSeen);
        writer.WritePropertyName(PropName_StartupApprovedValuesBackups);
        DictionaryStringByteArraySerializeHandler(writer, value.StartupApprovedValuesBackups);
        writer.WriteEndObject();
    }

    public JsonTypeInfo<global::PelvaZo.Services.Dto.Volume> Volume
    {
        get => _Volume ?? (_Volume = (JsonTypeInfo<global::PelvaZo.Services.Dto.Volume>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.Volume)));
    }

    private JsonTypeInfo<global::PelvaZo.Services.Dto.Volume> Create_Volume(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::PelvaZo.Services.Dto.Volume>(options, out JsonTypeInfo<global::PelvaZo.Services.Dto.Volume> jsonTypeInfo))
        {
            var objectInfo = new JsonObjectInfoValues<global::PelvaZo.Services.Dto.Volume>
            {
                ObjectCreator = static () => new global::PelvaZo.Services.Dto.Volume(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => VolumePropInit(options),
                ConstructorParameterMetadataInitializer = null,
                ConstructorAttributeProviderFactory = () => typeof(global::PelvaZo.Services.Dto.Volume).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, new Type[] {  }),
                SerializeHandler = VolumeSerializeHandler
            };
            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::PelvaZo.Services.Dto.Volume>(options, objectInfo);
            jsonTypeInfo.NumberHandling = default;
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
    private static JsonPropertyInfo[] VolumePropInit(JsonSerializerOptions options)
    {
        var properties = new JsonPropertyInfo[3];
        var info0 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.Volume),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.Volume)obj).Purchased,
            Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.Volume)obj).Purchased = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Purchased",
            JsonPropertyName = "purchased"
#if NET10_0_OR_GREATER
            ,AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Volume).GetProperty("Purchased", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
#endif
        };
        properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, info0);
        var info1 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.Volume),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.Volume)obj).Used,
            Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.Volume)obj).Used = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Used",
            JsonPropertyName = "used"
#if NET10_0_OR_GREATER
            ,AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Volume).GetProperty("Used", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
#endif
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo<int>(options, info1);
        var info2 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.Volume),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.Volume)obj).Available,
            Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.Volume)obj).Available = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Available",
            JsonPropertyName = "available"
#if NET10_0_OR_GREATER
            ,AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Volume).GetProperty("Available", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
#endif
        };
        properties[2] = JsonMetadataServices.CreatePropertyInfo<int>(options, info2);
        return properties;
    }

    private void VolumeSerializeHandler(Utf8JsonWriter writer, global::PelvaZo.Services.Dto.Volume? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        writer.WriteNumber(PropName_purchased, value.Purchased);
        writer.WriteNumber(PropName_used, value.Used);
        writer.WriteNumber(PropName_available, value.Available);
        writer.WriteEndObject();
    }

    public JsonTypeInfo<global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel> WhatsNewBulletPointContentModel
    {
        get => _WhatsNewBulletPointContentModel ?? (_WhatsNewBulletPointContentModel = (JsonTypeInfo<global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel)));
    }

    private JsonTypeInfo<global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel> Create_WhatsNewBulletPointContentModel(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel>(options, out JsonTypeInfo<global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel> jsonTypeInfo))
        {
            var objectInfo = new JsonObjectInfoValues<global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel>
            {
                ObjectCreator = static () => new global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => WhatsNewBulletPointContentModelPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                ConstructorAttributeProviderFactory = () => typeof(global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, new Type[] {  }),
                SerializeHandler = WhatsNewBulletPointContentModelSerializeHandler
            };
            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel>(options, objectInfo);
            jsonTypeInfo.NumberHandling = default;
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
    private static JsonPropertyInfo[] WhatsNewBulletPointContentModelPropInit(JsonSerializerOptions options)
    {
        var properties = new JsonPropertyInfo[1];
        var info0 = new JsonPropertyInfoValues<string?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel)obj).BulletPointText,
            Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel)obj).BulletPointText = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "BulletPointText",
            JsonPropertyName = null
#if NET10_0_OR_GREATER
            ,AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel).GetProperty("BulletPointText", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(string), Array.Empty<Type>(), null)
#endif
        };
        properties[0] = JsonMetadataServices.CreatePropertyInfo<string?>(options, info0);
        return properties;
    }

    private void WhatsNewBulletPointContentModelSerializeHandler(Utf8JsonWriter writer, global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        writer.WriteString(PropName_BulletPointText, value.BulletPointText);
        writer.WriteEndObject();
    }
}
