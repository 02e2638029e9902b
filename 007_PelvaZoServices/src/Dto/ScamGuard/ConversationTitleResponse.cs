namespace PelvaZo.Services.Dto.ScamGuard;


using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

/// <summary>
/// Represents the response object for getting the conversation title.
/// </summary>
public class ConversationTitleResponse
{
    /// <summary>
    /// The default! only quiets the nullable warning; the title arrives by deserialization.
    /// </summary>
    [JsonPropertyName("title")]
    [Required]
    public string Title { get; set; } = default!;
}
