/*
 * One error entry: a message plus an extensions map whose values stay as raw JsonElement.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Holocron;

public class ResponseError
{
    [JsonPropertyName("message")]
    public string? Message { get; set; }
    /// <summary>
    /// JsonElement values keep any nested JSON shape, so callers check ValueKind before reading a
    /// string or number.
    /// </summary>
    [JsonPropertyName("extensions")]
    public Dictionary<string, JsonElement>? Extensions { get; set; }
}
