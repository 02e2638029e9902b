namespace PelvaZo.Services.Dto.ScamGuard;

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

/// <summary>
/// Represents a reasoning output item containing model reasoning summaries.
/// This is a standalone OutputItem type for models that output structured reasoning.
/// </summary>
public class ReasoningOutputItem : BaseOutputItem
{
    /// <summary>
    /// Overrides the base Id to make it required and non-null.
    /// </summary>
    [JsonPropertyName("id")]
    [Required]
    public override string Id { get; set; } = default!;

    /// <summary>
    /// Discriminator "reasoning" must stay distinct from "message_output" for polymorphic
    /// serialization.
    /// </summary>
    [JsonPropertyName("type")]
    [Required]
    public override string Type { get; set; } = "reasoning";

    /// <summary>
    /// Reasoning text summaries from the model.
    /// </summary>
    [JsonPropertyName("summary")]
    public List<Summary> Summary { get; set; } = [];

    /// <summary>
    /// Encrypted reasoning content passed between turns for stateless models with inline context.
    /// </summary>
    [JsonPropertyName("encrypted_content")]
    public string? EncryptedContent { get; set; }
}
