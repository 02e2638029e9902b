namespace PelvaZo.Services.Dto.ScamGuard;

using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

/// <summary>
/// Represents the request body for retrieving a conversation title.
/// </summary>
public class ConversationTitleRequestBody
{
    /// <summary>
    /// Serialized as snake_case response_id and thread_id; both must be present for the request.
    /// </summary>
    [JsonPropertyName("response_id")]
    [Required]
    public string ResponseId { get; set; }

    [JsonPropertyName("thread_id")]
    [Required]
    public string ThreadId { get; set; }
}
