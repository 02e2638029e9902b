using PelvaZo.Services.Dto;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace PelvaZo.Services.SerializerContexts.Settings
{
    public partial class CymeTroJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Writes an ApplicationSettings record as one JSON object, with its fields in a fixed
        /// order. A reader matches properties by name, so reordering these lines changes only the
        /// text of the output, not what reads back. Renaming a PropName_ value does break reading
        /// older saved files.
        /// </summary>
        private void ApplicationSettingsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::PelvaZo.Services.Dto.ApplicationSettings? value)
        {
            // A null record becomes a JSON null rather than an empty object, so reading it back
            // yields null, not a default-built instance.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }
            // Every property from here down is always written, including default values such as
            // false or 0. No field is skipped on its default.
            writer.WriteStartObject();
            writer.WriteNumber(PropName_SettingId, value.SettingId);
            writer.WriteNumber(PropName_CountOnboardingSeen, value.CountOnboardingSeen);
            // WriteString with a null string writes a JSON null for this property, so the key is
            // still present in the output.
            writer.WriteString(PropName_ActivationDateTime, value.ActivationDateTime);
            writer.WriteString(PropName_DeactivationDateTime, value.DeactivationDateTime);
            writer.WriteBoolean(PropName_DashboardSeen, value.DashboardSeen);
            writer.WriteString(PropName_PremiumLicenseStateDateTime, value.PremiumLicenseStateDateTime);
            writer.WriteBoolean(PropName_EmailCollected, value.EmailCollected);
            writer.WriteString(PropName_LastExecutedOnVersion, value.LastExecutedOnVersion);
            writer.WriteString(PropName_Theme, value.Theme);
            writer.WriteString(PropName_TrialExpirationDialogLastShown, value.TrialExpirationDialogLastShown);
            writer.WriteString(PropName_SubscriptionExpirationDialogLastShown, value.SubscriptionExpirationDialogLastShown);
            writer.WriteString(PropName_AutoRenewFailedDialogLastShown, value.AutoRenewFailedDialogLastShown);
            writer.WriteString(PropName_MonthlySummaryDialogLastShown, value.MonthlySummaryDialogLastShown);
            writer.WriteNumber(PropName_HighScore, value.HighScore);
            writer.WriteBoolean(PropName_ShowWelcomeToMb5Dialog, value.ShowWelcomeToMb5Dialog);
            writer.WriteBoolean(PropName_StartupLicenseCheck, value.StartupLicenseCheck);
            writer.WriteBoolean(PropName_WidenStrings, value.WidenStrings);
            writer.WriteBoolean(PropName_IdentitySeen, value.IdentitySeen);
            writer.WriteBoolean(PropName_PrivacyControlsSeen, value.PrivacyControlsSeen);
            writer.WriteBoolean(PropName_WebcamMonitoringSeen, value.WebcamMonitoringSeen);
            writer.WriteBoolean(PropName_ScamGuardSeen, value.ScamGuardSeen);
            writer.WriteBoolean(PropName_ScamGuardWelcomeScreenCompleted, value.ScamGuardWelcomeScreenCompleted);
            writer.WriteBoolean(PropName_ScamGuardUsed, value.ScamGuardUsed);
            writer.WriteBoolean(PropName_ForceTrialDialogInteraction, value.ForceTrialDialogInteraction);
            writer.WriteBoolean(PropName_FirstStartupCompleted, value.FirstStartupCompleted);
            writer.WritePropertyName(PropName_DFPScanCompleted);
            // DFPScanCompleted is passed through JsonSerializer with the context's own type info
            // of the same name. This lets that type's own metadata, including any runtime
            // converter, decide its shape rather than an inline writer call.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.DFPScanCompleted, DFPScanCompleted);
            writer.WriteString(PropName_IdentityActivateNow, value.IdentityActivateNow);
            writer.WriteString(PropName_UpsellAfterScanDialogLastShown, value.UpsellAfterScanDialogLastShown);
            writer.WriteBoolean(PropName_ShowUpsellAfterScanDialog, value.ShowUpsellAfterScanDialog);
            writer.WriteNumber(PropName_DfpMessageIndex, value.DfpMessageIndex);
            writer.WriteBoolean(PropName_WelcomePageCompleted, value.WelcomePageCompleted);
            writer.WriteBoolean(PropName_PostInstallationFlowCompleted, value.PostInstallationFlowCompleted);
            writer.WriteString(PropName_OmniscanStatus, value.OmniscanStatus);
            writer.WriteString(PropName_OmniscanSection, value.OmniscanSection);
            writer.WriteString(PropName_LastUpdateTimestamp, value.LastUpdateTimestamp);
            writer.WriteNumber(PropName_OmniscanDetectionsCount, value.OmniscanDetectionsCount);
            writer.WriteBoolean(PropName_WebcamMonitoring, value.WebcamMonitoring);
            writer.WriteBoolean(PropName_IsAuthorized, value.IsAuthorized);
            writer.WriteBoolean(PropName_WasVpnUsed, value.WasVpnUsed);
            writer.WriteBoolean(PropName_FreeVpnUsed, value.FreeVpnUsed);
            writer.WriteBoolean(PropName_FreeVpnAware, value.FreeVpnAware);
            writer.WriteBoolean(PropName_ShowRootkitScanDisabledDialog, value.ShowRootkitScanDisabledDialog);
            writer.WriteBoolean(PropName_HadAvailableFreeVpn, value.HadAvailableFreeVpn);
            writer.WriteBoolean(PropName_RootkitScanRemoved, value.RootkitScanRemoved);
            writer.WriteBoolean(PropName_CountOnboardingSeenMigrated, value.CountOnboardingSeenMigrated);
            // WritePropertyName must come straight before the nested value. Anything written
            // between them would leave invalid JSON or make the writer throw.
            writer.WritePropertyName(PropName_WindowLayout);
            // The nested layout goes through its handler directly, right after its property name
            // is written. The handler writes either a value or null, so the property name never
            // dangles without a value.
            WindowLayoutSerializeHandler(writer, value.WindowLayout);
            writer.WriteEndObject();
        }

        /// <summary>
        /// The type info is resolved once through Options and then cached in the backing field.
        /// Later reads reuse it, so options must not change after first use.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.CachedStatementChain> CachedStatementChain
        {
            get => _CachedStatementChain ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.CachedStatementChain>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.CachedStatementChain));
        }

        /// <summary>
        /// Builds the metadata for CachedStatementChain. If the options carry a runtime converter
        /// for this type, that converter's info is used and none of the object setup below runs.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.CachedStatementChain> Create_CachedStatementChain(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::PelvaZo.Services.Dto.CachedStatementChain>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.CachedStatementChain> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::PelvaZo.Services.Dto.CachedStatementChain> objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::PelvaZo.Services.Dto.CachedStatementChain>
                {
                    // Deserialization needs a parameterless constructor. The type is built empty,
                    // then filled through its property setters.
                    ObjectCreator = () => new global::PelvaZo.Services.Dto.CachedStatementChain(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => CachedStatementChainPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(global::PelvaZo.Services.Dto.CachedStatementChain).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = CachedStatementChainSerializeHandler
                };

                // The object info joins the creator, the lazy property list and the fast-path
                // writer. The property list is only built when the library first asks for it.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::PelvaZo.Services.Dto.CachedStatementChain>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            // This is set on both paths, including the converter path, so the library knows the
            // info came from this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// The array size must match the number of properties added below. A slot left unfilled
        /// would hold null.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CachedStatementChainPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[1];

            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.CachedStatementChain),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.CachedStatementChain)obj).ControlStatementChain,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.CachedStatementChain)obj).ControlStatementChain = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ControlStatementChain",
                JsonPropertyName = null,
                AttributeProviderFactory =static () => typeof(global::PelvaZo.Services.Dto.CachedStatementChain).GetProperty("ControlStatementChain", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), types: global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            return properties;
        }

        /// <summary>
        /// Fast-path writer for CachedStatementChain. It must write the same property names as the
        /// metadata above, or the output and the reader would disagree.
        /// </summary>
        private void CachedStatementChainSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::PelvaZo.Services.Dto.CachedStatementChain? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            writer.WriteString(PropName_ControlStatementChain, value.ControlStatementChain);
            writer.WriteEndObject();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.DCountInfo> DCountInfo
        {
            get => _DCountInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.DCountInfo>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.DCountInfo));
        }
        /// <summary>
        /// Builds the metadata for DCountInfo, following the same converter-first pattern as the
        /// other types.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.DCountInfo> Create_DCountInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::PelvaZo.Services.Dto.DCountInfo>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.DCountInfo> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::PelvaZo.Services.Dto.DCountInfo> objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::PelvaZo.Services.Dto.DCountInfo>
                {
                    ObjectCreator = () => new global::PelvaZo.Services.Dto.DCountInfo(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => DCountInfoPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(global::PelvaZo.Services.Dto.DCountInfo).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = DCountInfoSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::PelvaZo.Services.Dto.DCountInfo>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// DCountInfo has four properties, so the array holds four, with indexes 0 to 3 matching
        /// info0 to info3.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] DCountInfoPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[4];

            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.DCountInfo),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.DCountInfo)obj).SettingId,
                Setter = null,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "SettingId",
                JsonPropertyName = null,
                AttributeProviderFactory =static () => typeof(global::PelvaZo.Services.Dto.DCountInfo).GetProperty("SettingId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.DCountInfo),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.DCountInfo)obj).TeOverride,
                Setter =  static (obj, value) => ((global::PelvaZo.Services.Dto.DCountInfo)obj).TeOverride = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "TeOverride",
                JsonPropertyName = null,
                AttributeProviderFactory =static () => typeof(global::PelvaZo.Services.Dto.DCountInfo).GetProperty("TeOverride", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.DCountInfo),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.DCountInfo)obj).LastCountDate,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.DCountInfo)obj).LastCountDate = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LastCountDate",
                JsonPropertyName = null,
                AttributeProviderFactory =static () => typeof(global::PelvaZo.Services.Dto.DCountInfo).GetProperty("LastCountDate", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), types: global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int[]> info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int[]>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.DCountInfo),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.DCountInfo)obj).DCounts,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.DCountInfo)obj).DCounts = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DCounts",
                JsonPropertyName = null,
                AttributeProviderFactory =static () => typeof(global::PelvaZo.Services.Dto.DCountInfo).GetProperty("DCounts", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int[]), types: global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

            return properties;
        }

        /// <summary>
        /// Writes DCountInfo with the counts array last, through the shared Int32 array handler.
        /// </summary>
        private void DCountInfoSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::PelvaZo.Services.Dto.DCountInfo? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            writer.WriteNumber(PropName_SettingId, value.SettingId);
            writer.WriteNumber(PropName_TeOverride, value.TeOverride);
            writer.WriteString(PropName_LastCountDate, value.LastCountDate);
            // Writing the property name before the array call keeps the key and its value paired.
            // The array handler writes null for a null array the same way as the other handlers.
            writer.WritePropertyName(PropName_DCounts);
            Int32ArraySerializeHandler(writer, value.DCounts);
            writer.WriteEndObject();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.HolocronServiceSettings> HolocronServiceSettings
        {
            get => _HolocronServiceSettings ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.HolocronServiceSettings>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.HolocronServiceSettings));
        }

        /// <summary>
        /// Builds the metadata for HolocronServiceSettings, holding the setting id and the default
        /// subscription.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.HolocronServiceSettings> Create_HolocronServiceSettings(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::PelvaZo.Services.Dto.HolocronServiceSettings>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.HolocronServiceSettings> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::PelvaZo.Services.Dto.HolocronServiceSettings> objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::PelvaZo.Services.Dto.HolocronServiceSettings>
                {
                    ObjectCreator = () => new global::PelvaZo.Services.Dto.HolocronServiceSettings(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => HolocronServiceSettingsPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(global::PelvaZo.Services.Dto.HolocronServiceSettings).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = HolocronServiceSettingsSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::PelvaZo.Services.Dto.HolocronServiceSettings>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] HolocronServiceSettingsPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.HolocronServiceSettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.HolocronServiceSettings)obj).SettingId,
                Setter = null,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "SettingId",
                JsonPropertyName = null,
                AttributeProviderFactory =static () => typeof(global::PelvaZo.Services.Dto.HolocronServiceSettings).GetProperty("SettingId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::PelvaZo.Services.Dto.LicenseSubscription> info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::PelvaZo.Services.Dto.LicenseSubscription>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::PelvaZo.Services.Dto.HolocronServiceSettings),
                Converter = null,
                Getter = static obj => ((global::PelvaZo.Services.Dto.HolocronServiceSettings)obj).DefaultSubscription,
                Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.HolocronServiceSettings)obj).DefaultSubscription = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DefaultSubscription",
                JsonPropertyName = null,
                AttributeProviderFactory =static () => typeof(global::PelvaZo.Services.Dto.HolocronServiceSettings).GetProperty("DefaultSubscription", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::PelvaZo.Services.Dto.LicenseSubscription), types: global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            return properties;
        }

        /// <summary>
        /// The subscription is written through its context type info, which writes null when there
        /// is no default subscription.
        /// </summary>
        private void HolocronServiceSettingsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::PelvaZo.Services.Dto.HolocronServiceSettings? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            writer.WriteNumber(PropName_SettingId, value.SettingId);
            writer.WritePropertyName(PropName_DefaultSubscription);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.DefaultSubscription, LicenseSubscription);
            writer.WriteEndObject();
        }

        /// <summary>
        /// The IrisSettings type info is cached lazily, the same way as the other accessors.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.IrisSettings> IrisSettings
        {
            get => _IrisSettings ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.IrisSettings>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.IrisSettings));
        }
    }
}
