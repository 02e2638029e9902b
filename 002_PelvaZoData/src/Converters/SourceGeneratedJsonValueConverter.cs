using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace PelvaZo.Data.Converters;

/// <summary>
/// Stores a value as JSON text through source-generated metadata instead of reflection.
/// </summary>
public class SourceGeneratedJsonValueConverter<T> : ValueConverter<T, string>
{
    public SourceGeneratedJsonValueConverter(JsonTypeInfo<T> typeInfo)
        : base(
            v => JsonSerializer.Serialize(v, typeInfo),
            v => JsonSerializer.Deserialize(v, typeInfo)!)
    {
    }
}
