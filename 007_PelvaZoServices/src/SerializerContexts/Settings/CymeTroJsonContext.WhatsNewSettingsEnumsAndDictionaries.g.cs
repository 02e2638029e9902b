#pragma warning disable CS0162

using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;

namespace PelvaZo.Services.SerializerContexts.Settings;

public partial class CymeTroJsonContext : JsonSerializerContext
{
    /// <summary>
    /// Builds metadata for the three WhatsNewSettings properties. The array indices fix the
    /// property order the metadata-based path uses.
    /// </summary>
    private static JsonPropertyInfo[] WhatsNewSettingsPropInit(JsonSerializerOptions options)
    {
        var properties = new JsonPropertyInfo[3];

        JsonPropertyInfoValues<int> info0 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(WhatsNewSettings),
            Converter = null,
            Getter = static obj => ((WhatsNewSettings)obj).SettingId,
            Setter = null,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "SettingId",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(WhatsNewSettings).GetProperty("SettingId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
        };
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

        JsonPropertyInfoValues<Dictionary<string, WhatsNewEntry>> info1 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(WhatsNewSettings),
            Converter = null,
            Getter = static obj => ((WhatsNewSettings)obj).WhatsNewEntries,
            Setter = static (obj, value) => ((WhatsNewSettings)obj).WhatsNewEntries = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "WhatsNewEntries",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(WhatsNewSettings).GetProperty("WhatsNewEntries", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(Dictionary<string, WhatsNewEntry>), global::System.Array.Empty<global::System.Type>(), null),
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

        JsonPropertyInfoValues<bool> info2 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(WhatsNewSettings),
            Converter = null,
            Getter = static obj => ((WhatsNewSettings)obj).ShowWhatsNewDialog,
            Setter = static (obj, value) => ((WhatsNewSettings)obj).ShowWhatsNewDialog = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "ShowWhatsNewDialog",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(WhatsNewSettings).GetProperty("ShowWhatsNewDialog", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null),
        };
        properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

        return properties;
    }

    /// <summary>
    /// Hand-written fast-path writer for WhatsNewSettings. The property order here (SettingId,
    /// WhatsNewEntries, ShowWhatsNewDialog) must stay in step with the metadata array above; a
    /// property added there is not emitted here unless it is written out explicitly.
    /// </summary>
    private void WhatsNewSettingsSerializeHandler(Utf8JsonWriter writer, WhatsNewSettings? value)
    {
        if (value == null)
        {
            // A null settings object becomes the JSON literal null instead of an empty object, so
            // a reader gets null back and not a default instance.
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();

        writer.WriteNumber(PropName_SettingId, value.SettingId);
        // The name is written separately because the dictionary handler writes only the value; it
        // also writes null when WhatsNewEntries is null, so the key is always present.
        writer.WritePropertyName(PropName_WhatsNewEntries);
        DictionaryStringWhatsNewEntrySerializeHandler(writer, value.WhatsNewEntries);
        writer.WriteBoolean(PropName_ShowWhatsNewDialog, value.ShowWhatsNewDialog);
        writer.WriteEndObject();
    }

    public JsonTypeInfo<WhatsNewType> WhatsNewType
    {
        // The type info is cached on first access. Two threads racing here may both fetch it, but
        // the one that is kept is equivalent.
        get => _WhatsNewType ??= (JsonTypeInfo<WhatsNewType>)Options.GetTypeInfo(typeof(WhatsNewType));
    }

    private JsonTypeInfo<WhatsNewType> Create_WhatsNewType(JsonSerializerOptions options)
    {
        // A converter registered on the options for this type wins over the generated enum
        // converter. Without one, the enum follows the options' default handling, which writes
        // numbers unless a string converter is configured.
        if (!TryGetTypeInfoForRuntimeCustomConverter<WhatsNewType>(options, out JsonTypeInfo<WhatsNewType> jsonTypeInfo))
        {
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<global::PelvaZo.Services.Dto.WhatsNewType>(options, JsonMetadataServices.GetEnumConverter<global::PelvaZo.Services.Dto.WhatsNewType>(options));
        }
        // Marks this context as the source of the metadata so later lookups for nested types
        // resolve through the same context.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    public JsonTypeInfo<DFPScanCompleted> DFPScanCompleted
    {
        get => _DFPScanCompleted ??= (JsonTypeInfo<DFPScanCompleted>)Options.GetTypeInfo(typeof(DFPScanCompleted));
    }

    private JsonTypeInfo<DFPScanCompleted> Create_DFPScanCompleted(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<DFPScanCompleted>(options, out JsonTypeInfo<DFPScanCompleted> jsonTypeInfo))
        {
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<global::PelvaZo.Services.Enums.DFPScanCompleted>(options, JsonMetadataServices.GetEnumConverter<global::PelvaZo.Services.Enums.DFPScanCompleted>(options));
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    public JsonTypeInfo<SpotlightItemType> SpotlightItemType
    {
        get => _SpotlightItemType ??= (JsonTypeInfo<SpotlightItemType>)Options.GetTypeInfo(typeof(SpotlightItemType));
    }

    private JsonTypeInfo<SpotlightItemType> Create_SpotlightItemType(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<SpotlightItemType>(options, out JsonTypeInfo<SpotlightItemType> jsonTypeInfo))
        {
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<global::PelvaZo.Services.Enums.SpotlightItemType>(options, JsonMetadataServices.GetEnumConverter<global::PelvaZo.Services.Enums.SpotlightItemType>(options));
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    public JsonTypeInfo<Dictionary<SpotlightItemType, DateTimeOffset>> DictionarySpotlightItemTypeDateTimeOffset
    {
        get => _DictionarySpotlightItemTypeDateTimeOffset ??= (JsonTypeInfo<Dictionary<SpotlightItemType, DateTimeOffset>>)Options.GetTypeInfo(typeof(Dictionary<SpotlightItemType, DateTimeOffset>));
    }

    private JsonTypeInfo<Dictionary<SpotlightItemType, DateTimeOffset>> Create_DictionarySpotlightItemTypeDateTimeOffset(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<Dictionary<SpotlightItemType, DateTimeOffset>>(options, out JsonTypeInfo<Dictionary<SpotlightItemType, DateTimeOffset>> jsonTypeInfo))
        {
            // SerializeHandler is null here, unlike the string-keyed dictionaries, so enum keys
            // and DateTimeOffset values go through the library's converters. With the default
            // options an enum key is written as its member name.
            JsonCollectionInfoValues<Dictionary<global::PelvaZo.Services.Enums.SpotlightItemType, global::System.DateTimeOffset>> collectionInfo = new()
            {
                ObjectCreator = () => new Dictionary<global::PelvaZo.Services.Enums.SpotlightItemType, global::System.DateTimeOffset>(),
                SerializeHandler = null
            };
            jsonTypeInfo = JsonMetadataServices.CreateDictionaryInfo<global::System.Collections.Generic.Dictionary<global::PelvaZo.Services.Enums.SpotlightItemType, global::System.DateTimeOffset>, global::PelvaZo.Services.Enums.SpotlightItemType, global::System.DateTimeOffset>(options, collectionInfo);
            // NumberHandling default means numbers must be JSON numbers. A quoted number such as
            // "5" in a value position throws when read.
            jsonTypeInfo.NumberHandling = default;
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    public JsonTypeInfo<Dictionary<int, MessageTrackingData>> DictionaryInt32MessageTrackingData
    {
        get => _DictionaryInt32MessageTrackingData ??= (JsonTypeInfo<Dictionary<int, MessageTrackingData>>)Options.GetTypeInfo(typeof(Dictionary<int, MessageTrackingData>));
    }

    private JsonTypeInfo<Dictionary<int, MessageTrackingData>> Create_DictionaryInt32MessageTrackingData(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<Dictionary<int, MessageTrackingData>>(options, out JsonTypeInfo<Dictionary<int, MessageTrackingData>> jsonTypeInfo))
        {
            // Integer keys are written as their decimal text, for example 42 becomes "42", and are
            // parsed back from that text when read.
            JsonCollectionInfoValues<Dictionary<int, global::PelvaZo.Services.Dto.MessageTrackingData>> collectionInfo = new()
            {
                ObjectCreator = () => new Dictionary<int, global::PelvaZo.Services.Dto.MessageTrackingData>(),
                SerializeHandler = null
            };
            jsonTypeInfo = JsonMetadataServices.CreateDictionaryInfo<global::System.Collections.Generic.Dictionary<int, global::PelvaZo.Services.Dto.MessageTrackingData>, int, global::PelvaZo.Services.Dto.MessageTrackingData>(options, collectionInfo);
            jsonTypeInfo.NumberHandling = default;
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    public JsonTypeInfo<Dictionary<string, byte[]>> DictionaryStringByteArray
    {
        get => _DictionaryStringByteArray ??= (JsonTypeInfo<Dictionary<string, byte[]>>)Options.GetTypeInfo(typeof(Dictionary<string, byte[]>));
    }

    private JsonTypeInfo<Dictionary<string, byte[]>> Create_DictionaryStringByteArray(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<Dictionary<string, byte[]>>(options, out JsonTypeInfo<Dictionary<string, byte[]>> jsonTypeInfo))
        {
            JsonCollectionInfoValues<Dictionary<string, global::System.Byte[]>> collectionInfo = new()
            {
                ObjectCreator = () => new Dictionary<string, global::System.Byte[]>(),
                SerializeHandler = DictionaryStringByteArraySerializeHandler
            };
            jsonTypeInfo = JsonMetadataServices.CreateDictionaryInfo<global::System.Collections.Generic.Dictionary<string, global::System.Byte[]>, string, global::System.Byte[]>(options, collectionInfo);
            jsonTypeInfo.NumberHandling = default;
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Writes each byte array as a base64 string under its key. For example, the bytes 0x01 0x02
    /// 0x03 under key "k" give "k": "AQID".
    /// </summary>
    private void DictionaryStringByteArraySerializeHandler(Utf8JsonWriter writer, Dictionary<string, byte[]>? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        // Output follows the dictionary's enumeration order. Duplicate keys cannot occur here, but
        // keys differing only in case are written as separate properties, and a case-insensitive
        // reader may then see them as one name.
        foreach (KeyValuePair<string, byte[]> item0 in value)
        {
            string key0 = item0.Key;
            // WriteBase64String writes JSON null for a null array, so a missing blob round-trips
            // as null and not as an empty string.
            writer.WriteBase64String(key0, item0.Value);
        }
        writer.WriteEndObject();
    }

    public JsonTypeInfo<Dictionary<string, CachedStatementChain>> DictionaryStringCachedStatementChain
    {
        get => _DictionaryStringCachedStatementChain ??= (JsonTypeInfo<Dictionary<string, CachedStatementChain>>)Options.GetTypeInfo(typeof(Dictionary<string, CachedStatementChain>));
    }

    private JsonTypeInfo<Dictionary<string, CachedStatementChain>> Create_DictionaryStringCachedStatementChain(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<Dictionary<string, CachedStatementChain>>(options, out JsonTypeInfo<Dictionary<string, CachedStatementChain>> jsonTypeInfo))
        {
            JsonCollectionInfoValues<Dictionary<string, global::PelvaZo.Services.Dto.CachedStatementChain>> collectionInfo = new()
            {
                ObjectCreator = () => new Dictionary<string, global::PelvaZo.Services.Dto.CachedStatementChain>(),
                SerializeHandler = DictionaryStringCachedStatementChainSerializeHandler
            };
            jsonTypeInfo = JsonMetadataServices.CreateDictionaryInfo<global::System.Collections.Generic.Dictionary<string, global::PelvaZo.Services.Dto.CachedStatementChain>, string, global::PelvaZo.Services.Dto.CachedStatementChain>(options, collectionInfo);
            jsonTypeInfo.NumberHandling = default;
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Each chain value is written by the CachedStatementChain handler, which is also responsible
    /// for writing null when an entry is null.
    /// </summary>
    private void DictionaryStringCachedStatementChainSerializeHandler(Utf8JsonWriter writer, Dictionary<string, CachedStatementChain>? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        foreach (KeyValuePair<string, CachedStatementChain> item0 in value)
        {
            string key0 = item0.Key;
            // Keys are written without a naming policy, exactly as they are stored, so lookups
            // after a round-trip use the same strings.
            writer.WritePropertyName(key0);
            CachedStatementChainSerializeHandler(writer, item0.Value);
        }
        writer.WriteEndObject();
    }

    public JsonTypeInfo<Dictionary<string, SettingAmplitudeClientFlag>> DictionaryStringSettingAmplitudeClientFlag
    {
        get => _DictionaryStringSettingAmplitudeClientFlag ??= (JsonTypeInfo<Dictionary<string, SettingAmplitudeClientFlag>>)Options.GetTypeInfo(typeof(Dictionary<string, SettingAmplitudeClientFlag>));
    }

    private JsonTypeInfo<Dictionary<string, SettingAmplitudeClientFlag>> Create_DictionaryStringSettingAmplitudeClientFlag(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<Dictionary<string, SettingAmplitudeClientFlag>>(options, out JsonTypeInfo<Dictionary<string, SettingAmplitudeClientFlag>> jsonTypeInfo))
        {
            JsonCollectionInfoValues<Dictionary<string, global::PelvaZo.Services.Dto.SettingAmplitudeClientFlag>> collectionInfo = new()
            {
                ObjectCreator = () => new Dictionary<string, global::PelvaZo.Services.Dto.SettingAmplitudeClientFlag>(),
                SerializeHandler = DictionaryStringSettingAmplitudeClientFlagSerializeHandler
            };
            jsonTypeInfo = JsonMetadataServices.CreateDictionaryInfo<global::System.Collections.Generic.Dictionary<string, global::PelvaZo.Services.Dto.SettingAmplitudeClientFlag>, string, global::PelvaZo.Services.Dto.SettingAmplitudeClientFlag>(options, collectionInfo);
            jsonTypeInfo.NumberHandling = default;
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Same key-then-value pattern as the chain dictionary; flag values go through the
    /// SettingAmplitudeClientFlag handler.
    /// </summary>
    private void DictionaryStringSettingAmplitudeClientFlagSerializeHandler(Utf8JsonWriter writer, Dictionary<string, SettingAmplitudeClientFlag>? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        foreach (KeyValuePair<string, SettingAmplitudeClientFlag> item0 in value)
        {
            string key0 = item0.Key;
            writer.WritePropertyName(key0);
            SettingAmplitudeClientFlagSerializeHandler(writer, item0.Value);
        }
        writer.WriteEndObject();
    }

    public JsonTypeInfo<Dictionary<string, SettingBuiltInFlag>> DictionaryStringSettingBuiltInFlag
    {
        get => _DictionaryStringSettingBuiltInFlag ??= (JsonTypeInfo<Dictionary<string, SettingBuiltInFlag>>)Options.GetTypeInfo(typeof(Dictionary<string, SettingBuiltInFlag>));
    }

    private JsonTypeInfo<Dictionary<string, SettingBuiltInFlag>> Create_DictionaryStringSettingBuiltInFlag(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<Dictionary<string, SettingBuiltInFlag>>(options, out JsonTypeInfo<Dictionary<string, SettingBuiltInFlag>> jsonTypeInfo))
        {
            JsonCollectionInfoValues<Dictionary<string, global::PelvaZo.Services.Dto.SettingBuiltInFlag>> collectionInfo = new()
            {
                ObjectCreator = () => new Dictionary<string, global::PelvaZo.Services.Dto.SettingBuiltInFlag>(),
                SerializeHandler = DictionaryStringSettingBuiltInFlagSerializeHandler
            };
            jsonTypeInfo = JsonMetadataServices.CreateDictionaryInfo<global::System.Collections.Generic.Dictionary<string, global::PelvaZo.Services.Dto.SettingBuiltInFlag>, string, global::PelvaZo.Services.Dto.SettingBuiltInFlag>(options, collectionInfo);
            jsonTypeInfo.NumberHandling = default;
        }
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Built-in flags are serialized the same way as client flags, with each key kept verbatim and
    /// each value written by its own handler.
    /// </summary>
    private void DictionaryStringSettingBuiltInFlagSerializeHandler(Utf8JsonWriter writer, Dictionary<string, SettingBuiltInFlag>? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        foreach (KeyValuePair<string, SettingBuiltInFlag> item0 in value)
        {
            string key0 = item0.Key;
            writer.WritePropertyName(key0);
            SettingBuiltInFlagSerializeHandler(writer, item0.Value);
        }
        writer.WriteEndObject();
    }
}
