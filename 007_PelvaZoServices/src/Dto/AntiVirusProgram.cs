/*
 * Describes one antivirus program as JSON with camelCase names: display name, enabled and
 * up-to-date flags.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto;

public record AntiVirusProgram
{
    [JsonPropertyName("displayName")]
    public string DisplayName { get; init; }

    [JsonPropertyName("enabled")]
    public bool Enabled { get; init; }

    [JsonPropertyName("upToDate")]
    public bool UpToDate { get; init; }
}
