namespace PelvaZo.Services.Dto.ScamGuard;

using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using PelvaZo.Core;

/// <summary>
/// Output of the assistant's URL scanner tool: the scanned URL and its verdict.
/// </summary>
public class ScanURLToolOutput : BaseToolOutput
{
    [JsonPropertyName("id")]
    [Required]
    public override string Id { get; set; }

    [JsonPropertyName("url")]
    public string Url { get; set; }

    [JsonPropertyName("result")]
    public UrlScanResult? Result { get; set; }

    [JsonPropertyName("type")]
    [Required]
    public override string Type { get; set; } = "scan_url";
}

/// <summary>
/// Output of the assistant's phone scanner tool: the scanned number and its verdict.
/// </summary>
public class ScanPhoneToolOutput : BaseToolOutput
{
    [JsonPropertyName("id")]
    [Required]
    public override string Id { get; set; }

    [JsonPropertyName("phone")]
    public string Phone { get; set; }

    [JsonPropertyName("result")]
    public PhoneScanResult? Result { get; set; }

    [JsonPropertyName("type")]
    [Required]
    public override string Type { get; set; } = "scan_phone";
}

/// <summary>
/// Output of the assistant's email scanner tool: the scanned address and its verdict.
/// </summary>
public class ScanEmailToolOutput : BaseToolOutput
{
    [JsonPropertyName("id")]
    [Required]
    public override string Id { get; set; }

    [JsonPropertyName("email")]
    public string Email { get; set; }

    [JsonPropertyName("result")]
    public EmailScanResult? Result { get; set; }

    [JsonPropertyName("type")]
    [Required]
    public override string Type { get; set; } = "scan_email";
}

/// <summary>
/// The verdict of a scanned URL.
/// </summary>
public class UrlScanResult
{
    [JsonPropertyName("verdict")]
    [Required]
    public IndicatorVerdict Verdict { get; set; }

    [JsonPropertyName("description")]
    public string? Description { get; set; }

    [JsonPropertyName("type")]
    public string Type { get; set; } = "url";
}
