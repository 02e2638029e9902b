using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Models;

/// <summary>
/// The body of one upload of queued events to the analytics endpoint.
/// </summary>
public class AmplitudeRequestBody
{
    [JsonPropertyName("api_key")]
    public string ApiKey { get; set; }

    [JsonPropertyName("events")]
    public List<AmplitudeEvent> Events { get; set; }
}
