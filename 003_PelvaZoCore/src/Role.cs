/*
 * Converted to and from JSON strings; the lowercase aliases user and assistant equal User and
 * Assistant.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Core;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum Role
{
    [JsonPropertyName("user")]
    User,

    [JsonPropertyName("assistant")]
    Assistant,

    [JsonPropertyName("system")]
    System,
    user = User,
    assistant = Assistant
}
