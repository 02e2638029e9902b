/*
 * Supplies System.Text.Json metadata for the settings "what's new" entries and their content
 * items, so they can be serialized from prebuilt delegates instead of reflection-based discovery.
 * Each public property lazily gets its JsonTypeInfo through Options and caches it. The Create_
 * methods build object metadata from creator delegates, a property initializer and, for
 * WhatsNewEntry, a constructor-parameter list. WhatsNewEntry's Timestamp is init-only, so
 * deserialization fills it through the parameterized creator, and its ordinary setter throws.
 * Serializing an entry writes its five properties in a fixed order and hands Content to the
 * collection handler.
 */
#pragma warning disable CS8669

using PelvaZo.Services.Dto;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace PelvaZo.Services.SerializerContexts.Settings;

/// <summary>
/// Source-generated JSON type info for settings DTOs.
/// </summary>
public partial class CymeTroJsonContext : JsonSerializerContext, IJsonTypeInfoResolver {
    public JsonTypeInfo<WhatsNewEntry> WhatsNewEntry {
        // The ??= caches the first resolved info, so later reads skip the Options lookup. The cast
        // assumes Options returns the typed info for WhatsNewEntry.
        get => _WhatsNewEntry ??= (JsonTypeInfo<WhatsNewEntry>)Options.GetTypeInfo(typeof(WhatsNewEntry));
    }

    private JsonTypeInfo<WhatsNewEntry> Create_WhatsNewEntry(JsonSerializerOptions options) {
        // When the options supply a custom converter for this type, that converter's info is used
        // and none of the object metadata below is built. In both cases OriginatingResolver is
        // still set.
        if (!TryGetTypeInfoForRuntimeCustomConverter<WhatsNewEntry>(options, out JsonTypeInfo<WhatsNewEntry> jsonTypeInfo)) {
            // ObjectCreator is null because the entry must be created through the parameterized
            // creator. That creator receives the Timestamp value in args[0] and sets it in the
            // object initializer. The other properties are assigned afterward through their
            // setters.
            var objectInfo = new JsonObjectInfoValues<WhatsNewEntry> {
                ObjectCreator = null,
                ObjectWithParameterizedConstructorCreator = static args => new WhatsNewEntry { Timestamp = (DateTime)args[0] },
                PropertyMetadataInitializer = _ => WhatsNewEntryPropInit(options),
                ConstructorParameterMetadataInitializer = WhatsNewEntryCtorParamInit,
                ConstructorAttributeProviderFactory = static () => typeof(WhatsNewEntry).GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, [], null),
                SerializeHandler = WhatsNewEntrySerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            // A null NumberHandling leaves number handling to the options rather than fixing it
            // for this type.
            jsonTypeInfo.NumberHandling = null;
        }

        // Tags the info as produced by this context, including the custom-converter case.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    private static JsonPropertyInfo[] WhatsNewEntryPropInit(JsonSerializerOptions options) {
        // The five slots hold Version, Language, Content, WasShown and Timestamp, in that order.
        // Each is filled by one CreatePropertyInfo call below.
        JsonPropertyInfo[] properties = new JsonPropertyInfo[5];
        var info0 = new JsonPropertyInfoValues<string> {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(WhatsNewEntry),
            Converter = null,
            Getter = static obj => ((WhatsNewEntry)obj).Version,
            Setter = static (obj, value) => ((WhatsNewEntry)obj).Version = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Version",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(WhatsNewEntry).GetProperty("Version", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
        };
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
        var info1 = new JsonPropertyInfoValues<string> {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(WhatsNewEntry),
            Converter = null,
            Getter = static obj => ((WhatsNewEntry)obj).Language,
            Setter = static (obj, value) => ((WhatsNewEntry)obj).Language = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Language",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(WhatsNewEntry).GetProperty("Language", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), [], null)
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
        // Content is typed as the ICollection interface, so its metadata and converter come from
        // that collection type rather than from a concrete list.
        var info2 = new JsonPropertyInfoValues<ICollection<WhatsNewItemContentModel>> {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(WhatsNewEntry),
            Converter = null,
            Getter = static obj => ((WhatsNewEntry)obj).Content,
            Setter = static (obj, value) => ((WhatsNewEntry)obj).Content = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Content",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(WhatsNewEntry).GetProperty("Content", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(ICollection<WhatsNewItemContentModel>), [], null)
        };
        properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);
        var info3 = new JsonPropertyInfoValues<bool> {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(WhatsNewEntry),
            Converter = null,
            Getter = static obj => ((WhatsNewEntry)obj).WasShown,
            Setter = static (obj, value) => ((WhatsNewEntry)obj).WasShown = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "WasShown",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(WhatsNewEntry).GetProperty("WasShown", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool), [], null)
        };
        properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
        // Timestamp has a getter for serialization, but its setter throws. On deserialization the
        // value reaches the object only through the constructor-parameter path set up in
        // WhatsNewEntryCtorParamInit.
        var info4 = new JsonPropertyInfoValues<DateTime> {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(WhatsNewEntry),
            Converter = null,
            Getter = static obj => ((WhatsNewEntry)obj).Timestamp,
            Setter = static (obj, value) => throw new InvalidOperationException("Setting init-only properties is not supported in source generation mode."),
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Timestamp",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(WhatsNewEntry).GetProperty("Timestamp", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(DateTime), [], null)
        };
        properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);
        return properties;
    }

    /// <summary>
    /// A null entry becomes a JSON null literal instead of an empty object.
    /// </summary>
    private void WhatsNewEntrySerializeHandler(Utf8JsonWriter writer, WhatsNewEntry? value) {
        if (value == null) {
            writer.WriteNullValue();
            return;
        }
        writer.WriteStartObject();
        // Names come from the PropName_ fields rather than string literals, and properties are
        // written in declaration order. Reordering these calls changes the property order in the
        // produced JSON.
        writer.WriteString(PropName_Version, value.Version);
        writer.WriteString(PropName_Language, value.Language);
        // The property name is written first, and the collection handler then writes only the
        // value, which may be an array or null.
        writer.WritePropertyName(PropName_Content);
        ICollectionWhatsNewItemContentModelSerializeHandler(writer, value.Content);
        writer.WriteBoolean(PropName_WasShown, value.WasShown);
        // Utf8JsonWriter writes the DateTime as an ISO 8601 string.
        writer.WriteString(PropName_Timestamp, value.Timestamp);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Describes one pseudo-parameter for the creator. Position 0 matches the args[0] read in
    /// Create_WhatsNewEntry. IsMemberInitializer marks it as the init-only Timestamp property
    /// rather than a real constructor argument, and IsNullable is false because DateTime is a value
    /// type.
    /// </summary>
    private static JsonParameterInfoValues[] WhatsNewEntryCtorParamInit() => new JsonParameterInfoValues[] {
        new()
        {
            Name = "Timestamp",
            ParameterType = typeof(DateTime),
            Position = 0,
            IsNullable = false,
            IsMemberInitializer = true
        }
    };

    public JsonTypeInfo<WhatsNewItemContentModel> WhatsNewItemContentModel {
        // Caches the content-model info the same way as the WhatsNewEntry property.
        get => _WhatsNewItemContentModel ??= (JsonTypeInfo<WhatsNewItemContentModel>)Options.GetTypeInfo(typeof(WhatsNewItemContentModel));
    }

    private JsonTypeInfo<WhatsNewItemContentModel> Create_WhatsNewItemContentModel(JsonSerializerOptions options) {
        if (!TryGetTypeInfoForRuntimeCustomConverter<WhatsNewItemContentModel>(options, out JsonTypeInfo<WhatsNewItemContentModel> jsonTypeInfo)) {
            // Unlike the entry, this model has a parameterless creator and no constructor
            // parameters. Deserialization creates the object first and then assigns every property
            // through its setter.
            var objectInfo = new JsonObjectInfoValues<WhatsNewItemContentModel> {
                ObjectCreator = static () => new WhatsNewItemContentModel(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => WhatsNewItemContentModelPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                ConstructorAttributeProviderFactory = static () => typeof(WhatsNewItemContentModel).GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, [], null),
                SerializeHandler = WhatsNewItemContentModelSerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            // As for the entry, a null NumberHandling defers to the options.
            jsonTypeInfo.NumberHandling = null;
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
