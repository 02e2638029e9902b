/*
 * Defines an output message written with the assistant role by default, holding text parts; it
 * sets the inherited discriminator to "message_output" and narrows the inherited nullable Id.
 */
namespace PelvaZo.Services.Dto.ScamGuard;

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using PelvaZo.Core;

/// <summary>
/// Represents an output message item.
/// </summary>
public class OutputMessageItem : BaseOutputItem
{
    /// <summary>
    /// The override drops the base's nullable Id; default! only silences the warning, so Id stays
    /// null until it is assigned.
    /// </summary>
    [JsonPropertyName("id")]
    [Required]
    public override string Id { get; set; } = default!;

    [JsonPropertyName("type")]
    [Required]
    public override string Type { get; set; } = "message_output";

    [JsonPropertyName("role")]
    [Required]
    public Role Role { get; set; } = Role.assistant;

    [JsonPropertyName("content")]
    [Required]
    public List<OutputTextContent> Content { get; set; } = [];
}

/// <summary>
/// Represents text content in an output message.
/// </summary>
public class OutputTextContent
{
    [JsonPropertyName("type")]
    public string Type { get; init; } = "output_text";

    [JsonPropertyName("text")]
    [Required]
    public string Text { get; set; } = default!;
}
