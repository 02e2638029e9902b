using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace PelvaZo.Services.SerializerContexts.Settings;

public partial class CymeTroJsonContext : JsonSerializerContext
{
    /// <summary>
    /// Fast-path writer: properties are emitted in this fixed order with the PropName_ encoded
    /// names, so a property added to SpotlightSettings is not written here unless a line is added.
    /// </summary>
    private void SpotlightSettingsSerializeHandler(Utf8JsonWriter writer, SpotlightSettings value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }
        writer.WriteStartObject();
        writer.WriteNumber(PropName_SettingId, value.SettingId);
        writer.WriteBoolean(PropName_FeedbackProvided, value.FeedbackProvided);
        writer.WriteBoolean(PropName_DefaultScheduledScanInteracted, value.DefaultScheduledScanInteracted);
        writer.WriteBoolean(PropName_NotificationsSettingsInteracted, value.NotificationsSettingsInteracted);
        writer.WritePropertyName(PropName_SnoozedItems);
        // Each dictionary is handed to the shared DictionarySpotlightItemTypeDateTimeOffset
        // metadata, so snoozed and dismissed items serialize the same way; a null dictionary is
        // written through that metadata rather than skipped.
        System.Text.Json.JsonSerializer.Serialize(writer, value.SnoozedItems, DictionarySpotlightItemTypeDateTimeOffset);
        writer.WritePropertyName(PropName_DismissedItems);
        System.Text.Json.JsonSerializer.Serialize(writer, value.DismissedItems, DictionarySpotlightItemTypeDateTimeOffset);
        writer.WritePropertyName(PropName_LastCompletionDate);
        // Routed through NullableDateTime so a missing completion date is written as JSON null
        // instead of a default date.
        System.Text.Json.JsonSerializer.Serialize(writer, value.LastCompletionDate, NullableDateTime);
        writer.WriteEndObject();
    }

    public JsonTypeInfo<Statement> Statement
    {
        get => _Statement ??= (JsonTypeInfo<Statement>)Options.GetTypeInfo(typeof(Statement));
    }

    private JsonTypeInfo<Statement> Create_Statement(JsonSerializerOptions options)
    {
        // A converter registered at runtime for Statement takes precedence; the object metadata
        // below is only built when none is found.
        if (!TryGetTypeInfoForRuntimeCustomConverter<Statement>(options, out JsonTypeInfo<Statement> jsonTypeInfo))
        {
            JsonObjectInfoValues<Statement> objectInfo = new JsonObjectInfoValues<Statement>
            {
                ObjectCreator = static () => new global::PelvaZo.Services.Dto.Statement(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => StatementPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                ConstructorAttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Statement).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                SerializeHandler = StatementSerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            // Null leaves number handling to the options, so ExecutionCount follows the
            // context-wide setting.
            jsonTypeInfo.NumberHandling = null;
        }

        // Set on both paths so the metadata reports this context as its resolver, including when a
        // runtime converter supplied it.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Property order here fixes the array slots: ExecutionCount at index 0, LastExecuted at index
    /// 1; the array length must match the number of entries.
    /// </summary>
    private static JsonPropertyInfo[] StatementPropInit(JsonSerializerOptions options)
    {
        JsonPropertyInfo[] properties = new JsonPropertyInfo[2];

        var info1 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.Statement),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.Statement)obj).ExecutionCount,
            Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.Statement)obj).ExecutionCount = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "ExecutionCount",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Statement).GetProperty("ExecutionCount", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), global::System.Array.Empty<global::System.Type>(), modifiers: null),
        };
        // No JsonPropertyName is given, so the CLR name is the JSON name; reading matches it
        // case-insensitively under the context options.
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info1);

        var info2 = new JsonPropertyInfoValues<string>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::PelvaZo.Services.Dto.Statement),
            Converter = null,
            Getter = static obj => ((global::PelvaZo.Services.Dto.Statement)obj).LastExecuted,
            Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.Statement)obj).LastExecuted = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "LastExecuted",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Statement).GetProperty("LastExecuted", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info2);

        return properties;
    }

    /// <summary>
    /// Writes the two properties directly, bypassing the property metadata above, so a renamed or
    /// added property must be changed in both places.
    /// </summary>
    private void StatementSerializeHandler(Utf8JsonWriter writer, Statement value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();

        writer.WriteNumber(PropName_ExecutionCount, value.ExecutionCount);
        // A null LastExecuted is written as JSON null, not omitted.
        writer.WriteString(PropName_LastExecuted, value.LastExecuted);

        writer.WriteEndObject();
    }

    public JsonTypeInfo<StatisticalTelemetrySettings> StatisticalTelemetrySettings
    {
        get => _StatisticalTelemetrySettings ??= (JsonTypeInfo<StatisticalTelemetrySettings>)Options.GetTypeInfo(typeof(StatisticalTelemetrySettings));
    }

    private JsonTypeInfo<StatisticalTelemetrySettings> Create_StatisticalTelemetrySettings(JsonSerializerOptions options)
    {
        // As for Statement, a runtime converter for StatisticalTelemetrySettings replaces the
        // generated object metadata.
        if (!TryGetTypeInfoForRuntimeCustomConverter<StatisticalTelemetrySettings>(options, out JsonTypeInfo<StatisticalTelemetrySettings> jsonTypeInfo))
        {
            JsonObjectInfoValues<StatisticalTelemetrySettings> objectInfo = new JsonObjectInfoValues<StatisticalTelemetrySettings>
            {
                ObjectCreator = static () => new global::PelvaZo.Services.Dto.StatisticalTelemetrySettings(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => StatisticalTelemetrySettingsPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                ConstructorAttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                SerializeHandler = StatisticalTelemetrySettingsSerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            jsonTypeInfo.NumberHandling = null;
        }

        // Applied whichever way the metadata was obtained, so the owning resolver is always this
        // context.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
