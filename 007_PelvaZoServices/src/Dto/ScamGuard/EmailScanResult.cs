namespace PelvaZo.Services.Dto.ScamGuard;

using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using PelvaZo.Core;

/// <summary>
/// Root class for the output of a single email scanner tool.
/// Contains the scan result that matches the comprehensive schema structure.
/// </summary>
public class EmailScanResult
{
    [JsonPropertyName("verdict")]
    [Required]
    public IndicatorVerdict Verdict { get; set; }

    [JsonPropertyName("description")]
    public string? Description { get; set; }

    /// <summary>
    /// Defaults to "email", which tells this result apart from PhoneScanResult's "phone";
    /// Description may be null.
    /// </summary>
    [JsonPropertyName("type")]
    public string Type { get; set; } = "email";
}
