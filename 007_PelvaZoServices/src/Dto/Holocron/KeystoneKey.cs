/*
 * Describes one key from the viewer payload: a product name, a seats link, expiry indicators,
 * premium and privacy modules, and a default flag.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Holocron;

public class KeystoneKey
{
    [JsonPropertyName("additionalSeatsLink")]
    public string AdditionalSeatsLink { get; set; } = string.Empty;

    [JsonPropertyName("friendlyProductName")]
    public string FriendlyProductName { get; set; } = string.Empty;

    /// <summary>
    /// Unlike the strings above, Indicators and Modules have no initializer, so they stay null when
    /// their keys are missing.
    /// </summary>
    [JsonPropertyName("indicators")]
    public KeystoneKeyIndicators Indicators { get; set; }

    [JsonPropertyName("modules")]
    public KeyModules Modules { get; set; }

    /// <summary>
    /// Nullable so that an absent "default" (null) stays distinct from an explicit false.
    /// </summary>
    [JsonPropertyName("default")]
    public bool? Default { get; set; }
}
