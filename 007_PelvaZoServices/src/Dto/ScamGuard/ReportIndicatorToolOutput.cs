/*
 * Describes a report-indicator tool's JSON output: the indicator type, the indicator value and the
 * report result, under snake_case names. Id and Type override BaseToolOutput members.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using PelvaZo.Core;

namespace PelvaZo.Services.Dto.ScamGuard;

public class ReportIndicatorToolOutput : BaseToolOutput
{
    [JsonPropertyName("id")]
    [Required]
    public override string Id { get; set; }

    /// <summary>
    /// Indicator type
    /// </summary>
    [JsonPropertyName("indicator_type")]
    [Required]
    public IndicatorType IndicatorType { get; set; }

    /// <summary>
    /// Indicator value
    /// </summary>
    [JsonPropertyName("indicator_value")]
    [Required]
    public string IndicatorValue { get; set; }

    /// <summary>
    /// Report result
    /// </summary>
    [JsonPropertyName("result")]
    public ReportResult Result { get; set; }

    /// <summary>
    /// Keeps this default unless deserialized JSON or an initializer supplies another value.
    /// </summary>
    [JsonPropertyName("type")]
    [Required]
    public override string Type { get; set; } = "report_indicator";
}
