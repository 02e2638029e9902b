using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.ScamGuard;

/// <summary>
/// Request body for confirming a reported indicator within a conversation thread; properties
/// serialize to snake_case keys.
/// </summary>
public record ReportConfirmationRequestBody
{
    /// <summary>
    /// Indicator type
    /// </summary>
    [JsonPropertyName("indicator_type")]
    public string IndicatorType { get; set; }

    /// <summary>
    /// Indicator value
    /// </summary>
    [JsonPropertyName("indicator_value")]
    public string IndicatorValue { get; set; }

    /// <summary>
    /// Thread id of the conversation.
    /// </summary>
    [JsonPropertyName("thread_id")]
    public string ThreadId { get; set; }
}
