/*
 * Viewer payload holding the list of keys; as a record it compares by value, but KeystoneKeys is
 * compared by collection reference, not by contents.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Holocron;

public record Viewer
{
    [JsonPropertyName("keystoneKeys")]
    public IEnumerable<KeystoneKey> KeystoneKeys { get; set; }
}
