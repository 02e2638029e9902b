namespace PelvaZo.Services.Dto.ScamGuard;

using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using PelvaZo.Core;

/// <summary>
/// Root class for the output of a single phone scanner tool.
/// Contains the scan result that matches the comprehensive schema structure.
/// </summary>
public class PhoneScanResult
{
    [JsonPropertyName("verdict")]
    [Required]
    public IndicatorVerdict Verdict { get; set; }

    /// <summary>
    /// These lookup details are optional and stay null when the JSON omits them.
    /// </summary>
    [JsonPropertyName("region")]
    public string? Region { get; set; }

    [JsonPropertyName("carrier")]
    public string? Carrier { get; set; }

    [JsonPropertyName("phone_type")]
    public string? PhoneType { get; set; }

    [JsonPropertyName("location")]
    public string? Location { get; set; }

    [JsonPropertyName("error")]
    public PhoneError? Error { get; set; }

    /// <summary>
    /// Defaults to "phone", distinguishing it from EmailScanResult's "email".
    /// </summary>
    [JsonPropertyName("type")]
    public string Type { get; set; } = "phone";
}

/// <summary>
/// Represents an error from service.
/// </summary>
public class PhoneError
{
    /// <summary>
    /// Code and Message are required whenever an error object is present.
    /// </summary>
    [JsonPropertyName("code")]
    [Required]
    public string Code { get; set; } = default!;

    [JsonPropertyName("message")]
    [Required]
    public string Message { get; set; } = default!;
}
