#nullable disable annotations // Portions of the source handled by this generator may include explicit references to types and members marked as nullable

namespace PelvaZo.Data.Serialization
{
    using PelvaZo.Services.Dto.Models;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;

    [JsonSourceGenerationOptions(WriteIndented = false, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull)]
    [JsonSerializable(typeof(AmplitudeEventProperties))]
    [JsonSerializable(typeof(AmplitudeUserProperties))]
    [JsonSerializable(typeof(AmplitudeEvent))]
    [JsonSerializable(typeof(AmplitudeRequestBody))]
    [JsonSerializable(typeof(AmplitudeEvaluationContext))]
    public partial class AmplitudeJsonSerializerContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        private JsonTypeInfo<bool> _Boolean;
        private JsonTypeInfo<bool?> _NullableBoolean;
        private JsonTypeInfo<AmplitudeEvaluationContext> _AmplitudeEvaluationContext;
        private JsonTypeInfo<AmplitudeEvent> _AmplitudeEvent;
        private JsonTypeInfo<AmplitudeEventProperties> _AmplitudeEventProperties;
        private JsonTypeInfo<AmplitudeRequestBody> _AmplitudeRequestBody;
        private JsonTypeInfo<AmplitudeUserProperties> _AmplitudeUserProperties;
        private JsonTypeInfo<ShredError> _ShredError;
        private JsonTypeInfo<ShredError[]> _ShredErrorArray;
        private JsonTypeInfo<List<AmplitudeEvent>> _ListAmplitudeEvent;
        private JsonTypeInfo<int> _Int32;
        private JsonTypeInfo<int?> _NullableInt32;
        private JsonTypeInfo<long> _Int64;
        private JsonTypeInfo<long?> _NullableInt64;
        private JsonTypeInfo<string> _String;
        private JsonTypeInfo<string[]> _StringArray;

        private const BindingFlags InstanceMemberBindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public JsonTypeInfo<bool> Boolean => _Boolean ??= (JsonTypeInfo<bool>)Options.GetTypeInfo(typeof(bool));
        private JsonTypeInfo<bool> Create_Boolean(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<bool>(options, out JsonTypeInfo<bool> jsonTypeInfo))
            {
                jsonTypeInfo = (JsonTypeInfo<bool>)JsonMetadataServices.CreateValueInfo<bool>(options, JsonMetadataServices.BooleanConverter);
            }


            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        public JsonTypeInfo<bool?> NullableBoolean => _NullableBoolean ??= (JsonTypeInfo<bool?>)Options.GetTypeInfo(typeof(bool?));
        private JsonTypeInfo<bool?> Create_NullableBoolean(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<bool?>(options, out JsonTypeInfo<bool?> jsonTypeInfo))
            {
                JsonConverter<bool?> converter = (JsonConverter<bool?>)JsonMetadataServices.GetNullableConverter<bool>(options);
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<bool?>(options, converter);
            }


            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        public JsonTypeInfo<AmplitudeEvaluationContext> AmplitudeEvaluationContext => _AmplitudeEvaluationContext ??= (JsonTypeInfo<AmplitudeEvaluationContext>)Options.GetTypeInfo(typeof(AmplitudeEvaluationContext));

        private JsonTypeInfo<AmplitudeEvaluationContext> Create_AmplitudeEvaluationContext(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<AmplitudeEvaluationContext>(options, out JsonTypeInfo<AmplitudeEvaluationContext> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<AmplitudeEvaluationContext>
                {
                    ObjectCreator = static () => new AmplitudeEvaluationContext(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => AmplitudeEvaluationContextPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(AmplitudeEvaluationContext).GetConstructor(InstanceMemberBindingFlags, binder: null, Array.Empty<Type>(), modifiers: null),
                    SerializeHandler = AmplitudeEvaluationContextSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private static JsonPropertyInfo[] AmplitudeEvaluationContextPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[]
            {
                JsonMetadataServices.CreatePropertyInfo<AmplitudeUserProperties>(options, new JsonPropertyInfoValues<AmplitudeUserProperties>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(AmplitudeEvaluationContext),
                    Converter = null,
                    Getter = static obj => ((AmplitudeEvaluationContext)obj).UserProperties,
                    Setter = static (obj, value) => ((AmplitudeEvaluationContext)obj).UserProperties = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "UserProperties",
                    JsonPropertyName = "user_properties",
                    AttributeProviderFactory = static () => typeof(AmplitudeEvaluationContext).GetProperty("UserProperties", InstanceMemberBindingFlags, binder: null, returnType: typeof(AmplitudeUserProperties), Array.Empty<Type>(), modifiers: null),
                })
            };

            return properties;
        }
        private void AmplitudeEvaluationContextSerializeHandler(Utf8JsonWriter writer, AmplitudeEvaluationContext value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();

            var __value_UserProperties = value.UserProperties;
            if (__value_UserProperties != null)
            {
                writer.WritePropertyName(PropName_user_properties);
                AmplitudeUserPropertiesSerializeHandler(writer, __value_UserProperties);
            }
            writer.WriteEndObject();
        }
        public JsonTypeInfo<AmplitudeEvent> AmplitudeEvent => _AmplitudeEvent ??= (JsonTypeInfo<AmplitudeEvent>)Options.GetTypeInfo(typeof(AmplitudeEvent));

        private JsonTypeInfo<AmplitudeEvent> Create_AmplitudeEvent(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<AmplitudeEvent>(options, out JsonTypeInfo<AmplitudeEvent> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<AmplitudeEvent>
                {
                    ObjectCreator = static () => new AmplitudeEvent(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => AmplitudeEventPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(AmplitudeEvent).GetConstructor(InstanceMemberBindingFlags, binder: null, Array.Empty<Type>(), modifiers: null),
                    SerializeHandler = AmplitudeEventSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
