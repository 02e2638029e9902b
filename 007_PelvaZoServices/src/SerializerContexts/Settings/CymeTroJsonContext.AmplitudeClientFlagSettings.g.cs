using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using PelvaZo.Services.Dto;

namespace PelvaZo.Services.SerializerContexts.Settings;

	public partial class CymeTroJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
	{
		private JsonTypeInfo<global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings> Create_AmplitudeClientFlagSettings(JsonSerializerOptions options)
		{
			// If the options carry a custom converter for this type, that converter's type info is
			// used and none of the generated metadata below applies.
			if (!TryGetTypeInfoForRuntimeCustomConverter<global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings>(options, out JsonTypeInfo<global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings> jsonTypeInfo))
			{
				JsonObjectInfoValues<global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings> objectInfo = new JsonObjectInfoValues<global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings>
				{
					ObjectCreator = () => new global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings(),
					PropertyMetadataInitializer = _ => AmplitudeClientFlagSettingsPropInit(options),
					ConstructorAttributeProviderFactory = () => 
						typeof(global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings).GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
					SerializeHandler = AmplitudeClientFlagSettingsSerializeHandler
				};

				jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
				// Clearing number handling keeps numbers strict, so a SettingId stored as a quoted
				// string is rejected instead of parsed.
				jsonTypeInfo.NumberHandling = null;
			}

			// Marking this context as the originating resolver ties the type info to these
			// options, so it is not mixed with metadata from another resolver.
			jsonTypeInfo.OriginatingResolver = this;
			return jsonTypeInfo;
		}

		/// <summary>
		/// The array order (SettingId, NextEndpointCheck, UseCachedFlags, ClientFlags) matches the
		/// order the serialize handler writes in; keep the two aligned.
		/// </summary>
		private static JsonPropertyInfo[] AmplitudeClientFlagSettingsPropInit(JsonSerializerOptions options)
		{
			// The size must equal the number of properties filled below; an unfilled slot would
			// leave a null entry in the metadata.
			JsonPropertyInfo[] properties = new JsonPropertyInfo[4];

			JsonPropertyInfoValues<int> info0 = new JsonPropertyInfoValues<int>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings),
				Converter = null,
				Getter = static obj => ((global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings)obj).SettingId,
				Setter = null,
				IgnoreCondition = default,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "SettingId",
				JsonPropertyName = null,
				AttributeProviderFactory = () => typeof(global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings).GetProperty("SettingId", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
			};

			// SettingId is registered with a null Setter, so deserialization skips this property
			// and only the getter is used on write.
			properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

			JsonPropertyInfoValues<global::System.DateTime> info1 = new JsonPropertyInfoValues<global::System.DateTime>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings),
				Converter = null,
				Getter = static obj => ((global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings)obj).NextEndpointCheck,
				Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings)obj).NextEndpointCheck = value,
				IgnoreCondition = default,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "NextEndpointCheck",
				JsonPropertyName = null,
				AttributeProviderFactory = () => typeof(global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings).GetProperty("NextEndpointCheck", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(global::System.DateTime), global::System.Array.Empty<global::System.Type>(), null)
			};

			properties[1] = JsonMetadataServices.CreatePropertyInfo<global::System.DateTime>(options, info1);

			JsonPropertyInfoValues<bool> info2 = new JsonPropertyInfoValues<bool>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings),
				Converter = null,
				Getter = static obj => ((global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings)obj).UseCachedFlags,
				Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings)obj).UseCachedFlags = value,
				IgnoreCondition = default,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "UseCachedFlags",
				JsonPropertyName = null,
				AttributeProviderFactory = () => typeof(global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings).GetProperty("UseCachedFlags", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null)
			};

			properties[2] = JsonMetadataServices.CreatePropertyInfo<bool>(options, info2);

			// ClientFlags is replaced as a whole on read through its setter; a missing property
			// leaves the value the constructor set.
			JsonPropertyInfoValues<global::System.Collections.Generic.Dictionary<string, global::PelvaZo.Services.Dto.SettingAmplitudeClientFlag>> info3 = new JsonPropertyInfoValues<global::System.Collections.Generic.Dictionary<string, global::PelvaZo.Services.Dto.SettingAmplitudeClientFlag>>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings),
				Converter = null,
				Getter = static obj => ((global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings)obj).ClientFlags,
				Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings)obj).ClientFlags = value,
				IgnoreCondition = default,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default,
				PropertyName = "ClientFlags",
				JsonPropertyName = null,
				AttributeProviderFactory = () => typeof(global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings).GetProperty("ClientFlags", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(global::System.Collections.Generic.Dictionary<string, global::PelvaZo.Services.Dto.SettingAmplitudeClientFlag>), global::System.Array.Empty<global::System.Type>(), null)
			};

			properties[3] = JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.Dictionary<string, global::PelvaZo.Services.Dto.SettingAmplitudeClientFlag>>(options, info3);

			return properties;
		}

		/// <summary>
		/// The fast-path writer emits the four properties in a fixed order and bypasses the
		/// property metadata, so a renamed or added property must be changed here as well as in the
		/// metadata initializer.
		/// </summary>
		private void AmplitudeClientFlagSettingsSerializeHandler(Utf8JsonWriter writer, global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings value)
		{
			// A null settings object becomes a JSON null rather than an empty object, so readers
			// must expect null at this position.
			if (value == null)
			{
				writer.WriteNullValue();
				return;
			}

			writer.WriteStartObject();
			// SettingId has no setter in the metadata, so it is written out but a value in the
			// JSON is never applied when reading back; the object keeps whatever its constructor
			// gives.
			writer.WriteNumber(PropName_SettingId, value.SettingId);
			// The DateTime is written as an ISO 8601 string, keeping its Kind, so the next check
			// time round-trips with the same offset information it was saved with.
			writer.WriteString(PropName_NextEndpointCheck, value.NextEndpointCheck);
			writer.WriteBoolean(PropName_UseCachedFlags, value.UseCachedFlags);
			// The flags dictionary is written through its own handler after the property name,
			// which keeps the nested object in the same writer pass; a null dictionary is passed
			// on unchanged to that handler.
			writer.WritePropertyName(PropName_ClientFlags);
			DictionaryStringSettingAmplitudeClientFlagSerializeHandler(writer, value.ClientFlags);
			writer.WriteEndObject();
		}

		public JsonTypeInfo<global::PelvaZo.Services.Dto.ApplicationSettings> ApplicationSettings
		{
			// The type info is resolved once through the options and cached; later calls return
			// the same instance.
			get => _ApplicationSettings ??= (JsonTypeInfo<global::PelvaZo.Services.Dto.ApplicationSettings>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.ApplicationSettings));
		}

		/// <summary>
		/// Built the same way as the flag settings: a custom converter in the options takes
		/// priority over the generated metadata.
		/// </summary>
		private JsonTypeInfo<global::PelvaZo.Services.Dto.ApplicationSettings> Create_ApplicationSettings(JsonSerializerOptions options)
		{
			if (!TryGetTypeInfoForRuntimeCustomConverter<global::PelvaZo.Services.Dto.ApplicationSettings>(options, out JsonTypeInfo<global::PelvaZo.Services.Dto.ApplicationSettings> jsonTypeInfo))
			{
				JsonObjectInfoValues<global::PelvaZo.Services.Dto.ApplicationSettings> objectInfo = new JsonObjectInfoValues<global::PelvaZo.Services.Dto.ApplicationSettings>
				{
					ObjectCreator = () => new global::PelvaZo.Services.Dto.ApplicationSettings(),
					PropertyMetadataInitializer = _ => ApplicationSettingsPropInit(options),
					ConstructorAttributeProviderFactory = () => 
						typeof(global::PelvaZo.Services.Dto.ApplicationSettings).GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
					SerializeHandler = ApplicationSettingsSerializeHandler
				};

				jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
				// Strict number handling applies here too, so quoted numbers in application
				// settings fail to read.
				jsonTypeInfo.NumberHandling = null;
			}

			jsonTypeInfo.OriginatingResolver = this;
			return jsonTypeInfo;
		}
	}
