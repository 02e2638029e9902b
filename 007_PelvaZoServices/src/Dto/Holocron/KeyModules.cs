/*
 * Groups a key's "premium" and "privacy" modules; both start as empty instances, so an absent key
 * in the JSON leaves a non-null default.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Holocron;

public class KeyModules
{
    [JsonPropertyName("premium")]
    public KeyModule Premium { get; set; } = new();

    [JsonPropertyName("privacy")]
    public KeyModule Privacy { get; set; } = new();
}
