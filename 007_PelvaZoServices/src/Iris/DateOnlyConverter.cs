/*
 * Converts DateOnly to and from JSON strings, writing yyyy-MM-dd and reading leniently.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Iris;

public class DateOnlyConverter : JsonConverter<DateOnly>
{
    private readonly string _serializationFormat = "yyyy-MM-dd";

    public override DateOnly Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // Parsing follows the current culture's rules, and null or unparseable text yields
        // DateOnly.MinValue instead of throwing.
        if (!DateOnly.TryParse(reader.GetString(), out var result))
        {
            result = DateOnly.MinValue;
        }
        return result;
    }

    public override void Write(Utf8JsonWriter writer, DateOnly value, JsonSerializerOptions options)
        => writer.WriteStringValue(value.ToString(_serializationFormat));
}
