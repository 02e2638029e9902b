/*
 * Describes to System.Text.Json how to read and write two settings types: a property table for
 * WhatsNewItemContentModel, a direct writer for that same model, and a cached accessor plus a
 * factory for WhatsNewSettings. The property table and the direct writer each describe the model's
 * thirteen members on their own terms, so any change to the model has to be made in both places.
 * Create_WhatsNewSettings does not call WhatsNewSettingsPropInit or
 * WhatsNewSettingsSerializeHandler itself. It hands them to the library inside an object
 * description, to be run later. The writer passes the enum member and the bullet-point collection
 * to other handlers instead of writing them inline.
 */
namespace PelvaZo.Services.SerializerContexts.Settings;

#nullable disable annotations // Context includes nullable reference types or properties and nullable='disable' mode
#pragma warning disable CS0618 // Type or member is obsolete
public partial class CymeTroJsonContext : global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
{
  /// <summary>
  /// Builds one JsonPropertyInfo per member of WhatsNewItemContentModel and returns them as an
  /// array. The same options object goes into every CreatePropertyInfo call, so converters, naming
  /// policy and ignore defaults are all resolved against one configuration.
  /// </summary>
  private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] WhatsNewItemContentModelPropInit(global::System.Text.Json.JsonSerializerOptions options)
  {
    // The size 13 must equal the number of infoN blocks below. Adding a member without growing the
    // array throws IndexOutOfRangeException. Growing it without filling the new slot leaves a null
    // entry in the returned array.
    global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[13];

    // Every block follows this pattern. The getter and setter cast the boxed object to
    // WhatsNewItemContentModel, so passing any other type throws InvalidCastException. Converter
    // null means the converter for the generic argument, here int, comes from options.
    // JsonPropertyName null means the JSON name is derived from PropertyName, after any naming
    // policy set in options.
    var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
    {
      // The AttributeProviderFactory at the end of this block is a lambda, so its reflection
      // lookup runs only when attributes are requested. The lookup matches by name, exact type int
      // and an empty index list. If the property were renamed or retyped, GetProperty would return
      // null then, instead of anything failing while this array is built.
      IsProperty = true,
      IsPublic = true,
      IsVirtual = false,
      DeclaringType = typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel),
      Converter = null,
      Getter = static obj => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).FeedId,
      Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).FeedId = value,
      IgnoreCondition = null,
      HasJsonInclude = false,
      IsExtensionData = false,
      NumberHandling = null,
      PropertyName = "FeedId",
      JsonPropertyName = null,
      AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel).GetProperty("FeedId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
    };
    // Slot numbers follow the info numbering, and the slot a property lands in is its position in
    // this contract's property list.
    properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

    // IgnoreCondition null means the options' default ignore setting decides whether a null
    // Headline is skipped or written.
    var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
    {
      IsProperty = true,
      IsPublic = true,
      IsVirtual = false,
      DeclaringType = typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel),
      Converter = null,
      Getter = static obj => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).Headline,
      Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).Headline = value,
      IgnoreCondition = null,
      HasJsonInclude = false,
      IsExtensionData = false,
      NumberHandling = null,
      PropertyName = "Headline",
      JsonPropertyName = null,
      AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel).GetProperty("Headline", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
    };
    properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

    // SectionHeader is the same string pattern. Only the name and accessors change, so a new
    // string member can be added by copying a block and updating all four places that mention the
    // name.
    var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
    {
      IsProperty = true,
      IsPublic = true,
      IsVirtual = false,
      DeclaringType = typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel),
      Converter = null,
      Getter = static obj => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).SectionHeader,
      Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).SectionHeader = value,
      IgnoreCondition = null,
      HasJsonInclude = false,
      IsExtensionData = false,
      NumberHandling = null,
      PropertyName = "SectionHeader",
      JsonPropertyName = null,
      AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel).GetProperty("SectionHeader", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
    };
    properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

    // The string members CtaButtonText, CtaAction, CtaUrl and ImageName below differ only in name.
    // Each has its own getter, setter and reflection lookup, so renaming one in the model means
    // editing its block and the matching PropName_ write in the handler further down.
    var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
    {
      IsProperty = true,
      IsPublic = true,
      IsVirtual = false,
      DeclaringType = typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel),
      Converter = null,
      Getter = static obj => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).CtaButtonText,
      Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).CtaButtonText = value,
      IgnoreCondition = null,
      HasJsonInclude = false,
      IsExtensionData = false,
      NumberHandling = null,
      PropertyName = "CtaButtonText",
      JsonPropertyName = null,
      AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel).GetProperty("CtaButtonText", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
    };
    properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

    var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
    {
      IsProperty = true,
      IsPublic = true,
      IsVirtual = false,
      DeclaringType = typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel),
      Converter = null,
      Getter = static obj => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).CtaAction,
      Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).CtaAction = value,
      IgnoreCondition = null,
      HasJsonInclude = false,
      IsExtensionData = false,
      NumberHandling = null,
      PropertyName = "CtaAction",
      JsonPropertyName = null,
      AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel).GetProperty("CtaAction", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
    };
    properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);

    var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
    {
      IsProperty = true,
      IsPublic = true,
      IsVirtual = false,
      DeclaringType = typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel),
      Converter = null,
      Getter = static obj => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).CtaUrl,
      Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).CtaUrl = value,
      IgnoreCondition = null,
      HasJsonInclude = false,
      IsExtensionData = false,
      NumberHandling = null,
      PropertyName = "CtaUrl",
      JsonPropertyName = null,
      AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel).GetProperty("CtaUrl", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
    };
    properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);

    var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
    {
      IsProperty = true,
      IsPublic = true,
      IsVirtual = false,
      DeclaringType = typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel),
      Converter = null,
      Getter = static obj => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).ImageName,
      Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).ImageName = value,
      IgnoreCondition = null,
      HasJsonInclude = false,
      IsExtensionData = false,
      NumberHandling = null,
      PropertyName = "ImageName",
      JsonPropertyName = null,
      AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel).GetProperty("ImageName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
    };
    properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);

    // The generic argument bool selects the boolean converter from options, so this member reads
    // and writes the JSON literals true and false.
    var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
    {
      IsProperty = true,
      IsPublic = true,
      IsVirtual = false,
      DeclaringType = typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel),
      Converter = null,
      Getter = static obj => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).StartTrialIfAvailable,
      Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).StartTrialIfAvailable = value,
      IgnoreCondition = null,
      HasJsonInclude = false,
      IsExtensionData = false,
      NumberHandling = null,
      PropertyName = "StartTrialIfAvailable",
      JsonPropertyName = null,
      AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel).GetProperty("StartTrialIfAvailable", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null),
    };
    properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);

    var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
    {
      IsProperty = true,
      IsPublic = true,
      IsVirtual = false,
      DeclaringType = typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel),
      Converter = null,
      Getter = static obj => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).AutomaticallyShowToUser,
      Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).AutomaticallyShowToUser = value,
      IgnoreCondition = null,
      HasJsonInclude = false,
      IsExtensionData = false,
      NumberHandling = null,
      PropertyName = "AutomaticallyShowToUser",
      JsonPropertyName = null,
      AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel).GetProperty("AutomaticallyShowToUser", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null),
    };
    properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);

    // Converter null on an enum means whether InfoType appears as a number or as text is decided
    // by the WhatsNewType metadata and the options. That is the same type info the direct writer
    // uses below.
    var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::PelvaZo.Services.Dto.WhatsNewType>
    {
      IsProperty = true,
      IsPublic = true,
      IsVirtual = false,
      DeclaringType = typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel),
      Converter = null,
      Getter = static obj => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).InfoType,
      Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).InfoType = value,
      IgnoreCondition = null,
      HasJsonInclude = false,
      IsExtensionData = false,
      NumberHandling = null,
      PropertyName = "InfoType",
      JsonPropertyName = null,
      AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel).GetProperty("InfoType", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::PelvaZo.Services.Dto.WhatsNewType), global::System.Array.Empty<global::System.Type>(), null),
    };
    properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);

    var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
    {
      IsProperty = true,
      IsPublic = true,
      IsVirtual = false,
      DeclaringType = typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel),
      Converter = null,
      Getter = static obj => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).Audience,
      Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).Audience = value,
      IgnoreCondition = null,
      HasJsonInclude = false,
      IsExtensionData = false,
      NumberHandling = null,
      PropertyName = "Audience",
      JsonPropertyName = null,
      AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel).GetProperty("Audience", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
    };
    properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info10);

    var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
    {
      IsProperty = true,
      IsPublic = true,
      IsVirtual = false,
      DeclaringType = typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel),
      Converter = null,
      Getter = static obj => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).Version,
      Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).Version = value,
      IgnoreCondition = null,
      HasJsonInclude = false,
      IsExtensionData = false,
      NumberHandling = null,
      PropertyName = "Version",
      JsonPropertyName = null,
      AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel).GetProperty("Version", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
    };
    properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info11);

    // The member is declared as the ICollection interface. The library therefore chooses a
    // concrete collection when reading, and the setter stores that collection on the model.
    // Elements are handled by WhatsNewBulletPointContentModel's own contract.
    var info12 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.ICollection<global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel>>
    {
      IsProperty = true,
      IsPublic = true,
      IsVirtual = false,
      DeclaringType = typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel),
      Converter = null,
      Getter = static obj => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).BulletPoints,
      Setter = static (obj, value) => ((global::PelvaZo.Services.Dto.WhatsNewItemContentModel)obj).BulletPoints = value,
      IgnoreCondition = null,
      HasJsonInclude = false,
      IsExtensionData = false,
      NumberHandling = null,
      PropertyName = "BulletPoints",
      JsonPropertyName = null,
      AttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.WhatsNewItemContentModel).GetProperty("BulletPoints", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.Collections.Generic.ICollection<global::PelvaZo.Services.Dto.WhatsNewBulletPointContentModel>), global::System.Array.Empty<global::System.Type>(), null),
    };
    properties[12] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info12);

    // The returned order, FeedId first and BulletPoints last, is fixed by the slot indexes, not by
    // the order of the blocks in source.
    return properties;
  }

  /// <summary>
  /// Writes the model straight to the Utf8JsonWriter in one pass and never consults the property
  /// table above. Names come from the PropName_ fields and values are read directly from the model.
  /// Because of that, ignore conditions and naming set per property in metadata have no effect
  /// here.
  /// </summary>
  private void WhatsNewItemContentModelSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::PelvaZo.Services.Dto.WhatsNewItemContentModel? value)
  {
    // A null model becomes the JSON literal null rather than an empty object. Returning early
    // prevents any member access on the null reference.
    if (value == null)
    {
      // Writing a value here, with no property name, is valid only because the caller has already
      // positioned the writer where a value is expected.
      writer.WriteNullValue();
      return;
    }

    // Each key below is written in the order of the calls. The serialized model always carries all
    // thirteen keys, even when a member holds its default value.
    writer.WriteStartObject();
    // FeedId goes out as a bare JSON number, so a value of 42 appears as 42, not "42".
    writer.WriteNumber(PropName_FeedId, value.FeedId);
    // When the string passed to WriteString is null, the writer emits a JSON null for that key. A
    // model without a Headline therefore still produces the key.
    writer.WriteString(PropName_Headline, value.Headline);
    writer.WriteString(PropName_SectionHeader, value.SectionHeader);
    writer.WriteString(PropName_CtaButtonText, value.CtaButtonText);
    writer.WriteString(PropName_CtaAction, value.CtaAction);
    writer.WriteString(PropName_CtaUrl, value.CtaUrl);
    writer.WriteString(PropName_ImageName, value.ImageName);
    // Booleans are written as literals, so StartTrialIfAvailable false becomes false, not 0 or
    // "false".
    writer.WriteBoolean(PropName_StartTrialIfAvailable, value.StartTrialIfAvailable);
    writer.WriteBoolean(PropName_AutomaticallyShowToUser, value.AutomaticallyShowToUser);
    // The name has to be written first, because JsonSerializer.Serialize on the next line writes
    // only a value. Without it, the writer would reject a bare value inside an object.
    writer.WritePropertyName(PropName_InfoType);
    // Enum encoding is left to the WhatsNewType type info, so changing how InfoType looks in JSON
    // happens there and not in this handler.
    global::System.Text.Json.JsonSerializer.Serialize(writer, value.InfoType, WhatsNewType);
    writer.WriteString(PropName_Audience, value.Audience);
    writer.WriteString(PropName_Version, value.Version);
    // BulletPoints follows the same pattern: the name first, then a handler that writes only the
    // collection value.
    writer.WritePropertyName(PropName_BulletPoints);
    // This handler writes the whole collection value, either null or an array, so nothing else is
    // needed before the object is closed.
    ICollectionWhatsNewBulletPointContentModelSerializeHandler(writer, value.BulletPoints);
    // Closes the object opened at the start. Leaving it out would produce output that is not valid
    // JSON.
    writer.WriteEndObject();
  }

  /// <summary>
  /// Defines the source generated JSON serialization contract metadata for a given type.
  /// </summary>
  public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.WhatsNewSettings> WhatsNewSettings
  {
    // The first read stores the result in _WhatsNewSettings, and later reads return the stored
    // instance without another lookup. The cast assumes Options.GetTypeInfo hands back the generic
    // JsonTypeInfo for exactly WhatsNewSettings. Anything else would throw InvalidCastException.
    get => _WhatsNewSettings ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.WhatsNewSettings>)Options.GetTypeInfo(typeof(global::PelvaZo.Services.Dto.WhatsNewSettings));
  }

  /// <summary>
  /// Produces the contract for WhatsNewSettings under the given options. It either reuses what the
  /// converter check below returns or builds an object description.
  /// </summary>
  private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.WhatsNewSettings> Create_WhatsNewSettings(global::System.Text.Json.JsonSerializerOptions options)
  {
    // When TryGetTypeInfoForRuntimeCustomConverter returns true, its out value is used as is. In
    // that case the object description below is never built, and neither handler is wired in.
    if (!TryGetTypeInfoForRuntimeCustomConverter<global::PelvaZo.Services.Dto.WhatsNewSettings>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::PelvaZo.Services.Dto.WhatsNewSettings> jsonTypeInfo))
    {
      // The property metadata is supplied as a lambda, so WhatsNewSettingsPropInit runs only when
      // the library first needs the property list. That lambda ignores its own argument and uses
      // the options captured from this call. The null constructor-parameter initializer matches
      // the parameterless creator.
      var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::PelvaZo.Services.Dto.WhatsNewSettings>
      {
        // Instances are created empty through the parameterless constructor, and reading then
        // fills members through their setters.
        ObjectCreator = () => new global::PelvaZo.Services.Dto.WhatsNewSettings(),
        ObjectWithParameterizedConstructorCreator = null,
        PropertyMetadataInitializer = _ => WhatsNewSettingsPropInit(options),
        ConstructorParameterMetadataInitializer = null,
        ConstructorAttributeProviderFactory = static () => typeof(global::PelvaZo.Services.Dto.WhatsNewSettings).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, global::System.Array.Empty<global::System.Type>(), null),
        SerializeHandler = WhatsNewSettingsSerializeHandler
      };

      // Turns the description into the typed contract bound to these options. jsonTypeInfo is
      // reassigned here, replacing the value from the failed converter check.
      jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::PelvaZo.Services.Dto.WhatsNewSettings>(options, objectInfo);
      // Leaving NumberHandling null lets the options' number handling govern numeric members of
      // WhatsNewSettings.
      jsonTypeInfo.NumberHandling = null;
    }

    // Set after the branch, so it applies both to converter-based info and to info built here. The
    // returned contract then records this context as its resolver.
    jsonTypeInfo.OriginatingResolver = this;
    return jsonTypeInfo;
  }
}
