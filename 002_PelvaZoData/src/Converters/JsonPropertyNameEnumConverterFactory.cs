/*
 * Supplies System.Text.Json with a converter built specifically for whichever enum type it is
 * asked to handle.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace PelvaZo.Data.Converters;

public class JsonPropertyNameEnumConverterFactory : JsonConverterFactory
{
    public override bool CanConvert(Type typeToConvert) => typeToConvert.IsEnum;

    public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
    {
        // Closes the generic converter over the requested enum type and creates it through its
        // parameterless constructor.
        return (JsonConverter)Activator.CreateInstance(
            typeof(JsonPropertyNameEnumConverter<>).MakeGenericType(typeToConvert)
        )!;
    }
}
