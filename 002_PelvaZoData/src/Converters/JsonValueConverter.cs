/*
 * Lets Entity Framework Core store a value of any type T in a string column by writing it as
 * compact JSON and deserializing it on read.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace PelvaZo.Data.Converters;

public class JsonValueConverter<T> : ValueConverter<T, string>
{
    private static readonly JsonSerializerOptions s_serializerOptions = new JsonSerializerOptions { WriteIndented = false };

    public JsonValueConverter()
        : base(
            v => JsonSerializer.Serialize(v, s_serializerOptions),
            v => JsonSerializer.Deserialize<T>(v, s_serializerOptions)!)
    {
    }
}
