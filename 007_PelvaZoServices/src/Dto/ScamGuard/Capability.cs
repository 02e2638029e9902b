namespace PelvaZo.Services.Dto.ScamGuard;

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using PelvaZo.Core;

/// <summary>
/// Information about the capabilities of the responses service.
/// </summary>
public class Capability
{
    /// <summary>
    /// Required for validation; AutoConfirm and SupportedIndicatorTypes below are nullable, so a
    /// missing field stays distinct from false or empty.
    /// </summary>
    [JsonPropertyName("type")]
    [Required]
    public CapabilityType Type { get; set; } = default!;

    /// <summary>
    /// Whether to automatically confirm actions required to continue a conversation or ask the user.
    /// </summary>
    [JsonPropertyName("auto_confirm")]
    public bool? AutoConfirm { get; set; }

    /// <summary>
    /// The list of supported indicator types.
    /// </summary>
    [JsonPropertyName("supported_indicator_types")]
    public List<IndicatorType>? SupportedIndicatorTypes { get; set; }
}
