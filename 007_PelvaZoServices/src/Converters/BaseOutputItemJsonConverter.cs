using System.Text.Json;
using System.Text.Json.Serialization;
using PelvaZo.Services.Dto.ScamGuard;

namespace PelvaZo.Services.Converters;

/// <summary>
/// Custom converter for BaseOutputItem that reads the "type" discriminator property.
/// </summary>
public class BaseOutputItemJsonConverter : JsonConverter<BaseOutputItem>
{
    /// <inheritdoc/>
    public override BaseOutputItem Read(ref Utf8JsonReader reader, System.Type typeToConvert, JsonSerializerOptions options)
    {
        // Make a copy of the reader to peek ahead without advancing it
        var readerCopy = reader;

        // Parsing the copy buffers the whole object so "type" can be found anywhere in it, not
        // only first.
        using var jsonDoc = JsonDocument.ParseValue(ref readerCopy);
        var root = jsonDoc.RootElement;

        // Read the type discriminator
        if (!root.TryGetProperty("type", out var typeElement))
            throw new JsonException("Missing 'type' discriminator property");

        var typeValue = typeElement.GetString();

        // Deserialize to the appropriate type
        return typeValue switch
        {
            "message_output" => JsonSerializer.Deserialize<OutputMessageItem>(ref reader, options),
            "scan_url" => JsonSerializer.Deserialize<ScanURLToolOutput>(ref reader, options),
            "scan_phone" => JsonSerializer.Deserialize<ScanPhoneToolOutput>(ref reader, options),
            "scan_email" => JsonSerializer.Deserialize<ScanEmailToolOutput>(ref reader, options),
            "report_indicator" => JsonSerializer.Deserialize<ReportIndicatorToolOutput>(ref reader, options),
            "reasoning" => JsonSerializer.Deserialize<ReasoningOutputItem>(ref reader, options),
            _ => throw new JsonException($"Unknown BaseOutputItem type: {typeValue}")
        };
    }

    /// <inheritdoc/>
    /// <remarks>
    /// Writing is handled automatically since we write the concrete type, which includes the "type" discriminator.
    /// </remarks>
    public override void Write(Utf8JsonWriter writer, BaseOutputItem value, JsonSerializerOptions options)
    {
        // Write is handled by serializing the actual type, which will include the "type" property
        JsonSerializer.Serialize(writer, value, value.GetType(), options);
    }
}
