namespace PelvaZo.Services.Dto.ScamGuard;

using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using PelvaZo.Core;

/// <summary>
/// Base type for scanner outputs.
/// </summary>
public abstract class BaseToolOutput : BaseOutputItem
{
    /// <summary>
    /// The unique identifier for this tool call, can be used to reply to the call with a callback.
    /// </summary>
    [JsonPropertyName("call_id")]
    [Required]
    public string CallId { get; set; }

    /// <summary>
    /// The status of the tool call, indicating whether it is still in progress, completed, or incomplete.
    /// </summary>
    [JsonPropertyName("status")]
    [Required]
    public ScanProgress Status { get; set; }
}
