using System.Text.Json;
using System.Text.Json.Serialization;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Converters;

/// <summary>
/// Custom converter that applies M$ Cut 1000 or 1001 to string values during JSON serialization and deserialization.
/// </summary>
public class MbCutStringProcessingJsonConverter: JsonConverter<string>
{
    /// <summary>
    /// Each converter instance creates its own service.
    /// </summary>
    private IMbCutService _mbCutService = new MbCutService();

    /// <inheritdoc/>
    public override string Read(
        ref Utf8JsonReader reader,
        System.Type typeToConvert,
        JsonSerializerOptions options)
    {
        // JSON null stays null and is not passed to the service.
        if (reader.TokenType == JsonTokenType.Null)
            return null;

        string value = reader.GetString();

        // apply the processing only on non null and non empty strings
        if (string.IsNullOrEmpty(value))
            return value;

        // apply M$ Cut 1001 ($ cut, decrypt)
        return _mbCutService.CallOrdinal1001(value);
    }

    /// <inheritdoc/>
    public override void Write(
        Utf8JsonWriter writer,
        string value,
        JsonSerializerOptions options)
    {
        // null is written as JSON null; an empty string still goes through ordinal 1000.
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        string processed = _mbCutService.CallOrdinal1000(value);
        writer.WriteStringValue(processed);
    }
}
