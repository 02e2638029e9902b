using System.Text.Json;
using System.Text.Json.Serialization;

namespace PelvaZo.Core;

/// <summary>
///     Represents the profiles settings to load in the UI.
/// </summary>
public record Profile
{
    /// <summary>
    /// The JSON key is fixed here. Record equality compares this array by reference, not by
    /// contents.
    /// </summary>
    [JsonPropertyName("last_active_profiles")]
    public string[]? LastActiveProfiles { get; set; }
}
