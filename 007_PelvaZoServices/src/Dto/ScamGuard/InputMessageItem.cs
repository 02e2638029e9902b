/*
 * Models one input message of a conversation as JSON, with a "message" type tag, a role and an
 * ordered list of content parts.
 */
namespace PelvaZo.Services.Dto.ScamGuard;

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using PelvaZo.Core;

/// <summary>
/// Represents an input message item.
/// </summary>
public class InputMessageItem : IConversationItem
{
    [JsonPropertyName("type")]
    [Required]
    public string Type { get; set; } = "message";

    [JsonPropertyName("role")]
    [Required]
    public Role Role { get; set; }

    /// <summary>
    /// Typed as object so that mixed content records serialize by their runtime type.
    /// </summary>
    [JsonPropertyName("content")]
    [Required]
    public List<object> Content { get; set; } = [];
}
