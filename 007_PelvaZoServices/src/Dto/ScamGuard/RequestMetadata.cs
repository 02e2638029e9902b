/*
 * Holds client request metadata, serialized as client_timezone and preferred_languages.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.ScamGuard;

public class RequestMetadata
{
    [JsonPropertyName("client_timezone")]
    public string ClientTimezone { get; set; }
    
    /// <summary>
    /// Stays null unless it is set or present in the JSON.
    /// </summary>
    [JsonPropertyName("preferred_languages")]
    public List<string> PreferredLanguages { get; set; }
}
