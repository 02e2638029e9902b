namespace PelvaZo.Services.Dto.ScamGuard;

using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using PelvaZo.Services.Converters;

/// <summary>
/// Base class for output items with support for polymorphic serialization.
/// Implements IConversationItem to allow storage in ChatMessage.Artifact.
/// </summary>
[JsonConverter(typeof(BaseOutputItemJsonConverter))]
public abstract class BaseOutputItem : IConversationItem
{
    /// <summary>
    /// This is virtual so subclasses such as OutputMessageItem can override it as required and
    /// non-null; here it may be null.
    /// </summary>
    [JsonPropertyName("id")]
    public virtual string? Id { get; set; }

    /// <summary>
    /// Gets the discriminator for polymorphic serialization.
    /// </summary>
    [JsonPropertyName("type")]
    [Required]
    public abstract string Type { get; set; }
}
