#nullable enable

namespace PelvaZo.Services.SerializerContexts.Settings
{
    // These options apply to every type in the context, so indentation and case-insensitive names
    // hold for all the metadata below; changing either changes how every settings file is written
    // or read.
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptions(WriteIndented = true, PropertyNameCaseInsensitive = true)]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.ApplicationSettings))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.ScanSettings))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.SecurityAdvisorSettings))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.IrisSettings))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.NotificationsSettings))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.DCountInfo))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.WhatsNewSettings))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.ToolsSettings))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.SpotlightSettings))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.LicenseTelemetrySettings))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.HolocronServiceSettings))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.TelemetrySettings))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::PelvaZo.Services.Dto.Mb4ClientConfig))]
    [global::System.CodeDom.Compiler.GeneratedCode("System.Text.Json.SourceGeneration", "10.0.13.11305")]
    public partial class CymeTroJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        // Returns metadata only for the exact types tested here and null for any other, so a
        // caller asking for an unlisted type, a subclass or a different generic argument gets
        // nothing back rather than an error.
        global::System.Text.Json.Serialization.Metadata.JsonTypeInfo? global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver.GetTypeInfo(global::System.Type type, global::System.Text.Json.JsonSerializerOptions options)
        {
            // Each test compares the Type for exact equality, so order does not change the result;
            // a type matches at most one branch.
            if (type == typeof(bool))
            {
                return Create_Boolean(options);
            }

            // A nullable value type is a distinct Type from its underlying type, so bool? needs
            // its own branch apart from bool.
            if (type == typeof(bool?))
            {
                return Create_NullableBoolean(options);
            }

            // The byte array has its own metadata because Dictionary<string, byte[]> below needs
            // it for its values.
            if (type == typeof(byte[]))
            {
                return Create_ByteArray(options);
            }

            if (type == typeof(double))
            {
                return Create_Double(options);
            }

            // WindowLayout comes from a different namespace than the DTOs, yet still needs
            // metadata because some listed settings type reaches it through a property.
            if (type == typeof(global::PelvaZo.Core.Models.WindowLayout))
            {
                return Create_WindowLayout(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.AmplitudeClientFlagSettings))
            {
                return Create_AmplitudeClientFlagSettings(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.ApplicationSettings))
            {
                return Create_ApplicationSettings(options);
            }

            // Types not named in the JsonSerializable attributes, such as CachedStatementChain,
            // are still served here because they are reached from the root types' members;
            // dropping a branch would leave that member without metadata.
            if (type == typeof(global::PelvaZo.Services.Dto.CachedStatementChain))
            {
                return Create_CachedStatementChain(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.DCountInfo))
            {
                return Create_DCountInfo(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.HolocronServiceSettings))
            {
                return Create_HolocronServiceSettings(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.IrisSettings))
            {
                return Create_IrisSettings(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.LicenseModule))
            {
                return Create_LicenseModule(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.LicenseSubscription))
            {
                return Create_LicenseSubscription(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.LicenseTelemetrySettings))
            {
                return Create_LicenseTelemetrySettings(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.Mb4ApplicationInfo))
            {
                return Create_Mb4ApplicationInfo(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.Mb4ClientConfig))
            {
                return Create_Mb4ClientConfig(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.Mb4DismissedItems))
            {
                return Create_Mb4DismissedItems(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.Mb4SecurityAdvisor))
            {
                return Create_Mb4SecurityAdvisor(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.Mb4Settings))
            {
                return Create_Mb4Settings(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.MessageTrackingData))
            {
                return Create_MessageTrackingData(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.NotificationsSettings))
            {
                return Create_NotificationsSettings(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.ScanSettings))
            {
                return Create_ScanSettings(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.SecurityAdvisorSettings))
            {
                return Create_SecurityAdvisorSettings(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.SettingAmplitudeClientFlag))
            {
                return Create_SettingAmplitudeClientFlag(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.SettingBuiltInFlag))
            {
                return Create_SettingBuiltInFlag(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.SettingClientFlag))
            {
                return Create_SettingClientFlag(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.SpotlightSettings))
            {
                return Create_SpotlightSettings(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.Statement))
            {
                return Create_Statement(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.StatisticalTelemetrySettings))
            {
                return Create_StatisticalTelemetrySettings(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.TelemetrySettings))
            {
                return Create_TelemetrySettings(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.ToolsSettings))
            {
                return Create_ToolsSettings(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.Volume))
            {
                return Create_Volume(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel))
            {
                return Create_WhatsNewBulletPointContentModel(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.WhatsNewEntry))
            {
                return Create_WhatsNewEntry(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel))
            {
                return Create_WhatsNewItemContentModel(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.WhatsNewSettings))
            {
                return Create_WhatsNewSettings(options);
            }

            if (type == typeof(global::PelvaZo.Services.Dto.WhatsNewType))
            {
                return Create_WhatsNewType(options);
            }

            // Enums get their own metadata so they can be used as property values and as
            // dictionary keys, as SpotlightItemType is in the dictionary below.
            if (type == typeof(global::PelvaZo.Services.Enums.DFPScanCompleted))
            {
                return Create_DFPScanCompleted(options);
            }

            if (type == typeof(global::PelvaZo.Services.Enums.SpotlightItemType))
            {
                return Create_SpotlightItemType(options);
            }

            // Each closed generic dictionary is matched by its full type, so
            // Dictionary<SpotlightItemType, DateTimeOffset> and any other key or value pairing are
            // separate entries.
            if (type == typeof(global::System.Collections.Generic.Dictionary<global::PelvaZo.Services.Enums.SpotlightItemType, global::System.DateTimeOffset>))
            {
                return Create_DictionarySpotlightItemTypeDateTimeOffset(options);
            }

            // An int key is written as a JSON property name, so keys such as 5 appear as the
            // string "5" and are parsed back to an int when read.
            if (type == typeof(global::System.Collections.Generic.Dictionary<int, global::PelvaZo.Services.Dto.MessageTrackingData>))
            {
                return Create_DictionaryInt32MessageTrackingData(options);
            }

            // byte[] values are written as Base64 strings, so a three-byte value takes four
            // characters in the file.
            if (type == typeof(global::System.Collections.Generic.Dictionary<string, byte[]>))
            {
                return Create_DictionaryStringByteArray(options);
            }

            if (type == typeof(global::System.Collections.Generic.Dictionary<string, global::PelvaZo.Services.Dto.CachedStatementChain>))
            {
                return Create_DictionaryStringCachedStatementChain(options);
            }

            if (type == typeof(global::System.Collections.Generic.Dictionary<string, global::PelvaZo.Services.Dto.SettingAmplitudeClientFlag>))
            {
                return Create_DictionaryStringSettingAmplitudeClientFlag(options);
            }

            if (type == typeof(global::System.Collections.Generic.Dictionary<string, global::PelvaZo.Services.Dto.SettingBuiltInFlag>))
            {
                return Create_DictionaryStringSettingBuiltInFlag(options);
            }

            if (type == typeof(global::System.Collections.Generic.Dictionary<string, global::PelvaZo.Services.Dto.SettingClientFlag>))
            {
                return Create_DictionaryStringSettingClientFlag(options);
            }

            if (type == typeof(global::System.Collections.Generic.Dictionary<string, global::PelvaZo.Services.Dto.Statement>))
            {
                return Create_DictionaryStringStatement(options);
            }

            if (type == typeof(global::System.Collections.Generic.Dictionary<string, global::PelvaZo.Services.Dto.WhatsNewEntry>))
            {
                return Create_DictionaryStringWhatsNewEntry(options);
            }

            // ICollection here is an interface, so reading it needs a concrete collection chosen
            // by the serializer; the declared property type must stay ICollection for this branch
            // to match.
            if (type == typeof(global::System.Collections.Generic.ICollection<global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel>))
            {
                return Create_ICollectionWhatsNewBulletPointContentModel(options);
            }

            if (type == typeof(global::System.Collections.Generic.ICollection<global::PelvaZo.Services.Dto.WhatsNewItemContentModel>))
            {
                return Create_ICollectionWhatsNewItemContentModel(options);
            }

            // List<string> is listed by its exact type; a property declared as IList<string> or
            // string[] would not match it.
            if (type == typeof(global::System.Collections.Generic.List<string>))
            {
                return Create_ListString(options);
            }

            if (type == typeof(global::System.DateTime))
            {
                return Create_DateTime(options);
            }

            // DateTime? is separate from DateTime, and both differ from DateTimeOffset, which
            // keeps its offset from UTC in the written text.
            if (type == typeof(global::System.DateTime?))
            {
                return Create_NullableDateTime(options);
            }

            if (type == typeof(global::System.DateTimeOffset))
            {
                return Create_DateTimeOffset(options);
            }

            if (type == typeof(int))
            {
                return Create_Int32(options);
            }

            if (type == typeof(int?))
            {
                return Create_NullableInt32(options);
            }

            if (type == typeof(int[]))
            {
                return Create_Int32Array(options);
            }

            if (type == typeof(string))
            {
                return Create_String(options);
            }

            // Null tells the caller that this context has no metadata for the type, so it can fall
            // back to another resolver or report that the type is unsupported.
            return null;
        }
    }
}
#nullable disable
