#nullable enable
#pragma warning disable CS0162 // Unreachable code
#pragma warning disable CS0219 // Variable assigned but never used
#pragma warning disable CS8669 // Annotation for nullable reference types should only be used in code within a '#nullable' annotations context

namespace PelvaZo.Services.SerializerContexts.Settings
{
    public partial class CymeTroJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] Mb4SecurityAdvisorPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Array size must equal the number of properties populated below; adding a property
            // means growing this length and adding an index.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[1];
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::PelvaZo.Services.Dto.Mb4DismissedItems>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.Mb4SecurityAdvisor),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.Mb4SecurityAdvisor)obj).DismissedItems,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.Mb4SecurityAdvisor)obj).DismissedItems = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DismissedItems",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Mb4SecurityAdvisor).GetProperty("DismissedItems", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(global::PelvaZo.Services.Dto.Mb4DismissedItems), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // CreatePropertyInfo binds the values to these options; JsonPropertyName is null so
            // the CLR name is used as written, matched case-insensitively on read.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            return properties;
        }

        private void Mb4SecurityAdvisorSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::PelvaZo.Services.Dto.Mb4SecurityAdvisor? value)
        {
            // A null instance is written as JSON null, so a missing advisor section round-trips as
            // null instead of an empty object.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            writer.WritePropertyName(PropName_DismissedItems);
            // The nested object is written through its own handler so a null DismissedItems
            // produces JSON null rather than an exception.
            Mb4DismissedItemsSerializeHandler(writer, value.DismissedItems);
            writer.WriteEndObject();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Mb4Settings> Mb4Settings
        {
            // Type info is resolved once through Options and cached; the cast holds because the
            // resolver returns info for the exact requested type.
            get => _Mb4Settings ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Mb4Settings>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.Mb4Settings));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Mb4Settings> Create_Mb4Settings(global::System.Text.Json.JsonSerializerOptions options)
        {
            // A converter registered on the options at runtime takes precedence; only when none
            // exists is the object metadata below built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::PelvaZo.Services.Dto.Mb4Settings>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.Mb4Settings> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::PelvaZo.Services.Dto.Mb4Settings>
                {
                    // Deserialization requires a parameterless constructor; properties are then
                    // assigned through the setters in the property metadata.
                    ObjectCreator = static () => new global::PelvaZo.Services.Dto.Mb4Settings(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => Mb4SettingsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Mb4Settings).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = Mb4SettingsSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::PelvaZo.Services.Dto.Mb4Settings>(options, objectInfo);
                // Null here means number handling falls back to whatever the options specify, so
                // quoted numbers are accepted or rejected per the options rather than per type.
                jsonTypeInfo.NumberHandling = null;
            }
            // OriginatingResolver is set on both paths, including when a runtime custom converter
            // supplied the type info, so the options can tie the result back to this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] Mb4SettingsPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Two entries: the non-nullable and the nullable notification flag, in that order,
            // matching the serialize handler.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.Mb4Settings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.Mb4Settings)obj).HideScheduledScansCompleteWithoutThreatsNotifications,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.Mb4Settings)obj).HideScheduledScansCompleteWithoutThreatsNotifications = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "HideScheduledScansCompleteWithoutThreatsNotifications",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Mb4Settings).GetProperty("HideScheduledScansCompleteWithoutThreatsNotifications", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(bool), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            // Declared as bool? so a missing or null JSON value is kept distinct from an explicit
            // false.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.Mb4Settings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.Mb4Settings)obj).ShowPromotionalNotifications,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.Mb4Settings)obj).ShowPromotionalNotifications = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ShowPromotionalNotifications",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.Mb4Settings).GetProperty("ShowPromotionalNotifications", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(bool?), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            return properties;
        }
        private void Mb4SettingsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::PelvaZo.Services.Dto.Mb4Settings? value)
        {
            // A null settings object becomes JSON null; no properties are written in that case.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            // The non-nullable bool is written directly with its cached property name; this must
            // stay in step with the metadata in Mb4SettingsPropInit, since reads use that metadata
            // while writes use this handler.
            writer.WriteBoolean(PropName_HideScheduledScansCompleteWithoutThreatsNotifications, value.HideScheduledScansCompleteWithoutThreatsNotifications);
            writer.WritePropertyName(PropName_ShowPromotionalNotifications);
            // The nullable bool goes through the shared NullableBoolean type info instead of a
            // direct WriteBoolean, so a null value is written as JSON null rather than needing a
            // separate branch here.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.ShowPromotionalNotifications, NullableBoolean);
            writer.WriteEndObject();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.MessageTrackingData> MessageTrackingData
        {
            // Resolved once through Options and cached on first access.
            get => _MessageTrackingData ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.MessageTrackingData>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.MessageTrackingData));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.MessageTrackingData> Create_MessageTrackingData(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::PelvaZo.Services.Dto.MessageTrackingData>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.MessageTrackingData> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::PelvaZo.Services.Dto.MessageTrackingData>
                {
                    ObjectCreator = static () => new global::PelvaZo.Services.Dto.MessageTrackingData(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => MessageTrackingDataPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.MessageTrackingData).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = MessageTrackingDataSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::PelvaZo.Services.Dto.MessageTrackingData>(options, objectInfo);
                // Null here means number handling falls back to whatever the options specify, so
                // DisplayCount and ControlGroupValue follow the options' rules for quoted numbers.
                jsonTypeInfo.NumberHandling = null;
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] MessageTrackingDataPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Three entries, indexes 0 to 2, for LastShownOn, DisplayCount and ControlGroupValue;
            // the length must track any added property.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[3];
            // A non-nullable DateTime, so a JSON null for LastShownOn cannot be assigned and fails
            // on read.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.MessageTrackingData),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.MessageTrackingData)obj).LastShownOn,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.MessageTrackingData)obj).LastShownOn = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LastShownOn",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.MessageTrackingData).GetProperty("LastShownOn", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(global::System.DateTime), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.MessageTrackingData),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.MessageTrackingData)obj).DisplayCount,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.MessageTrackingData)obj).DisplayCount = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DisplayCount",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.MessageTrackingData).GetProperty("DisplayCount", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            // Same shape as DisplayCount; each int property needs its own metadata entry and array
            // slot.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.MessageTrackingData),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.MessageTrackingData)obj).ControlGroupValue,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.MessageTrackingData)obj).ControlGroupValue = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ControlGroupValue",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.MessageTrackingData).GetProperty("ControlGroupValue", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            return properties;
        }
        private void MessageTrackingDataSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::PelvaZo.Services.Dto.MessageTrackingData? value)
        {
            // A null tracking entry becomes JSON null, keeping the nesting of any containing
            // structure intact.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            // WriteString on a DateTime emits an ISO 8601 string, so LastShownOn round-trips as
            // text rather than as a number of ticks.
            writer.WriteString(PropName_LastShownOn, value.LastShownOn);
            // DisplayCount and ControlGroupValue are written as plain JSON numbers; the written
            // order matches the property array order in MessageTrackingDataPropInit.
            writer.WriteNumber(PropName_DisplayCount, value.DisplayCount);
            writer.WriteNumber(PropName_ControlGroupValue, value.ControlGroupValue);
            writer.WriteEndObject();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.NotificationsSettings> NotificationsSettings
        {
            // Resolved once through Options and cached on first access.
            get => _NotificationsSettings ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.NotificationsSettings>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.NotificationsSettings));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.NotificationsSettings> Create_NotificationsSettings(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::PelvaZo.Services.Dto.NotificationsSettings>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.NotificationsSettings> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::PelvaZo.Services.Dto.NotificationsSettings>
                {
                    ObjectCreator = static () => new global::PelvaZo.Services.Dto.NotificationsSettings(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => NotificationsSettingsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.NotificationsSettings).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = NotificationsSettingsSerializeHandler
                };
                // CreateObjectInfo combines the creator, property initializer and serialize
                // handler into the metadata used for both reading and writing.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::PelvaZo.Services.Dto.NotificationsSettings>(options, objectInfo);
                // Null defers number handling to the options, as for the other settings types.
                jsonTypeInfo.NumberHandling = null;
            }
            // Set on both paths so the result is attributed to this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
