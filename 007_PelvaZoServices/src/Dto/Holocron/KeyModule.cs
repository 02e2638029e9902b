/*
 * JSON shape of one key module, wrapping a single Volume; if the "volume" key is missing, the
 * default instance is kept.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Holocron;

public class KeyModule
{
    [JsonPropertyName("volume")]
    public Volume Volume { get; set; } = new();
}
