using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using PelvaZo.Services.Dto;

#nullable disable annotations // Target project does not have nullable annotations enabled

namespace PelvaZo.Services.SerializerContexts.Settings
{
    public partial class CymeTroJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// This method builds the property metadata that System.Text.Json uses for
        /// StatisticalTelemetrySettings when the fast-path writer is not used, for example when
        /// reading JSON or under options that require the metadata path. Every property keeps its
        /// CLR name, since JsonPropertyName is null and no converter, ignore condition or number
        /// handling is set. The serializer's naming policy in the options therefore decides the
        /// JSON name.
        /// </summary>
        private static JsonPropertyInfo[] StatisticalTelemetrySettingsPropInit(JsonSerializerOptions options)
        {
            // The array length must equal the number of property entries filled in below, which is
            // currently fifteen. A slot left unfilled would stay null and break the metadata for
            // this type.
            JsonPropertyInfo[] properties = new JsonPropertyInfo[15];
            
            // SettingId has a getter and no setter, so it is written on serialization but its
            // value in incoming JSON is not applied to the object on deserialization. Adding a
            // setter here without also checking the DTO would change round-trip behavior.
            var info0 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).SettingId,
                Setter = null,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SettingId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetProperty("SettingId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // Each entry's index is fixed and must stay within the 15 slots allocated above. A
            // sixteenth property would throw IndexOutOfRangeException unless the array size is
            // raised to match.
            properties[0] = JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info0);

            var info1 = new JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).LastPushTimestamp,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).LastPushTimestamp = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LastPushTimestamp",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetProperty("LastPushTimestamp", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.DateTime), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo<global::System.DateTime>(options, info1);

            var info2 = new JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).LastCumulativeValueUpdate,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).LastCumulativeValueUpdate = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LastCumulativeValueUpdate",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetProperty("LastCumulativeValueUpdate", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.DateTime), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo<global::System.DateTime>(options, info2);

            var info3 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).DefaultPushIntervalInSeconds,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).DefaultPushIntervalInSeconds = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DefaultPushIntervalInSeconds",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetProperty("DefaultPushIntervalInSeconds", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info3);

            var info4 = new JsonPropertyInfoValues<global::System.Int32>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).MaxStorageAgeInDays,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).MaxStorageAgeInDays = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "MaxStorageAgeInDays",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetProperty("MaxStorageAgeInDays", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[4] = JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info4);

            var info5 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).TrialSummaryTesting,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).TrialSummaryTesting = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TrialSummaryTesting",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetProperty("TrialSummaryTesting", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[5] = JsonMetadataServices.CreatePropertyInfo<global::System.Boolean>(options, info5);

            var info6 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).EnableLogging,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).EnableLogging = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "EnableLogging",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetProperty("EnableLogging", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[6] = JsonMetadataServices.CreatePropertyInfo<global::System.Boolean>(options, info6);

            // ScanId is the only reference-typed property, so it is the only one that can be null.
            // The serialize handler passes it straight to WriteString, which writes a JSON null in
            // that case.
            var info7 = new JsonPropertyInfoValues<global::System.String>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).ScanId,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).ScanId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ScanId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetProperty("ScanId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[7] = JsonMetadataServices.CreatePropertyInfo<global::System.String>(options, info7);

            var info8 = new JsonPropertyInfoValues<global::System.Int32>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).AdvisorDebounceIntervalInSeconds,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).AdvisorDebounceIntervalInSeconds = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AdvisorDebounceIntervalInSeconds",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetProperty("AdvisorDebounceIntervalInSeconds", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[8] = JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info8);

            var info9 = new JsonPropertyInfoValues<global::System.Int32>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).AdvisorPeriodicIntervalInSeconds,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).AdvisorPeriodicIntervalInSeconds = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AdvisorPeriodicIntervalInSeconds",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetProperty("AdvisorPeriodicIntervalInSeconds", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[9] = JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info9);

            var info10 = new JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).LastManualScanTime,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).LastManualScanTime = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LastManualScanTime",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetProperty("LastManualScanTime", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.DateTime), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[10] = JsonMetadataServices.CreatePropertyInfo<global::System.DateTime>(options, info10);

            var info11 = new JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).LastScanDetectionTime,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).LastScanDetectionTime = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LastScanDetectionTime",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetProperty("LastScanDetectionTime", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.DateTime), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[11] = JsonMetadataServices.CreatePropertyInfo<global::System.DateTime>(options, info11);

            var info12 = new JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).LastScheduleScanTime,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).LastScheduleScanTime = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LastScheduleScanTime",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetProperty("LastScheduleScanTime", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.DateTime), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[12] = JsonMetadataServices.CreatePropertyInfo<global::System.DateTime>(options, info12);

            var info13 = new JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).LastBlockTime,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).LastBlockTime = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LastBlockTime",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetProperty("LastBlockTime", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.DateTime), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[13] = JsonMetadataServices.CreatePropertyInfo<global::System.DateTime>(options, info13);

            // CumulativeValuesMigratedFromDb is a plain boolean with no default override. A JSON
            // document that omits it leaves whatever value the DTO constructor assigns.
            var info14 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).CumulativeValuesMigratedFromDb,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.StatisticalTelemetrySettings)obj).CumulativeValuesMigratedFromDb = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CumulativeValuesMigratedFromDb",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings).GetProperty("CumulativeValuesMigratedFromDb", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[14] = JsonMetadataServices.CreatePropertyInfo<global::System.Boolean>(options, info14);

            return properties;
        }

        /// <summary>
        /// This handler writes every property unconditionally, including default DateTime values
        /// and zero intervals. Nothing here omits defaults, so the written JSON always contains all
        /// fifteen names.
        /// </summary>
        private void StatisticalTelemetrySettingsSerializeHandler(Utf8JsonWriter writer, global::PelvaZo.Services.Dto.StatisticalTelemetrySettings value)
        {
            // A null instance is written as a JSON null literal rather than an empty object, so a
            // reader of this output must accept null where the settings object is expected.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // The property order written here must match the metadata order built in
            // StatisticalTelemetrySettingsPropInit. This is the fast-path writer and bypasses that
            // metadata entirely, so a property added to one and not the other is silently dropped
            // from the output.
            writer.WriteStartObject();
            // The PropName_ fields are pre-encoded property names defined elsewhere in this
            // context. Their text must match the PropertyName values in the metadata, or JSON
            // written by this handler will not read back into the same properties.
            writer.WriteNumber(PropName_SettingId, value.SettingId);
            // DateTime values go out through WriteString, which emits an ISO 8601 round-trip
            // string that keeps the value's Kind. For example, a Utc value gets a trailing Z and
            // an Unspecified value gets no offset. Readers that compare these timestamps must
            // therefore treat the Kind consistently.
            writer.WriteString(PropName_LastPushTimestamp, value.LastPushTimestamp);
            writer.WriteString(PropName_LastCumulativeValueUpdate, value.LastCumulativeValueUpdate);
            writer.WriteNumber(PropName_DefaultPushIntervalInSeconds, value.DefaultPushIntervalInSeconds);
            writer.WriteNumber(PropName_MaxStorageAgeInDays, value.MaxStorageAgeInDays);
            writer.WriteBoolean(PropName_TrialSummaryTesting, value.TrialSummaryTesting);
            writer.WriteBoolean(PropName_EnableLogging, value.EnableLogging);
            writer.WriteString(PropName_ScanId, value.ScanId);
            writer.WriteNumber(PropName_AdvisorDebounceIntervalInSeconds, value.AdvisorDebounceIntervalInSeconds);
            writer.WriteNumber(PropName_AdvisorPeriodicIntervalInSeconds, value.AdvisorPeriodicIntervalInSeconds);
            writer.WriteString(PropName_LastManualScanTime, value.LastManualScanTime);
            writer.WriteString(PropName_LastScanDetectionTime, value.LastScanDetectionTime);
            writer.WriteString(PropName_LastScheduleScanTime, value.LastScheduleScanTime);
            writer.WriteString(PropName_LastBlockTime, value.LastBlockTime);
            writer.WriteBoolean(PropName_CumulativeValuesMigratedFromDb, value.CumulativeValuesMigratedFromDb);
            // WriteEndObject must pair with the WriteStartObject above. An early return placed
            // between them would leave the writer with an unclosed object and produce invalid
            // JSON.
            writer.WriteEndObject();
        }

        /// <summary>
        /// The type info is resolved lazily on first access and cached in _TelemetrySettings. The
        /// cache has no lock, so two threads racing on first access may both call GetTypeInfo and
        /// one result overwrites the other. The cast requires that Options resolve
        /// TelemetrySettings to a JsonTypeInfo of exactly that generic type, and fails with
        /// InvalidCastException otherwise.
        /// </summary>
        public JsonTypeInfo<global::PelvaZo.Services.Dto.TelemetrySettings> TelemetrySettings
        {
            // Options.GetTypeInfo goes through the resolvers configured on the options, not only
            // this context. So the metadata returned can come from another resolver if one is
            // chained ahead of this context.
            get => _TelemetrySettings ?? (_TelemetrySettings = (JsonTypeInfo<global::PelvaZo.Services.Dto.TelemetrySettings>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.TelemetrySettings)));
        }
    }
}
