/*
 * Serializes an enum as a JSON string. A member's JsonPropertyName attribute supplies the name
 * when the member has one, and the member name is used otherwise. The constructor fills two lookup
 * dictionaries once, and Read and Write only consult them.
 */
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace PelvaZo.Data.Converters;

public class JsonPropertyNameEnumConverter<T> : JsonConverter<T> where T : struct, Enum
{
    private readonly Dictionary<T, string> _enumToString = new();
    private readonly Dictionary<string, T> _stringToEnum = new();

    public JsonPropertyNameEnumConverter()
    {
        var type = typeof(T);
        foreach (T e in Enum.GetValues<T>())
        {
            // Looks up the member named by e. For example, a member Active marked
            // [JsonPropertyName("active")] maps to "active" in both directions, while without the
            // attribute it maps to "Active".
            string? nameValue = type.GetMember(e.ToString())[0].GetCustomAttribute<JsonPropertyNameAttribute>()?.Name ?? e.ToString();
            _enumToString[e] = nameValue;
            _stringToEnum[nameValue] = e;
        }
    }

    public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.String)
        {
            throw new JsonException("Expected string token for enum " + typeof(T).Name);
        }

        string? stringValue = reader.GetString()!;
        // Matching is exact and case-sensitive, so any string not in the map throws below.
        if (_stringToEnum.TryGetValue(stringValue, out var enumValue))
        {
            return enumValue;
        }

        throw new JsonException("Unable to convert \"" + stringValue + "\" to enum " + typeof(T).Name);
    }

    public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
    {
        writer.WriteStringValue(_enumToString[value]);
    }
}
