using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.ScamGuard;

/// <summary>
/// The body of a streamed conversation request: the thread, the previous answer to continue from
/// (or the whole history in Input), the tools the client offers and the client's context.
/// </summary>
public class ScamGuardRequestBody
{
    [JsonPropertyName("thread_id")]
    public string ThreadId { get; set; }

    [JsonPropertyName("previous_response_id")]
    public string PreviousResponseId { get; set; }

    [JsonPropertyName("input")]
    public List<object> Input { get; set; }

    [JsonPropertyName("capabilities")]
    public List<Capability> Capabilities { get; set; }

    [JsonPropertyName("stream")]
    public bool Stream { get; set; }

    [JsonPropertyName("metadata")]
    public RequestMetadata Metadata { get; set; }
}
