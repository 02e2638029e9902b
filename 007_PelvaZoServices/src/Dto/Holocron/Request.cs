/*
 * Generic request body that pairs a query string with typed variables; it is init-only, so it is
 * built once with an object initializer and then only serialized.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Holocron;

/// <summary>
/// The constraint limits TVariables to Variables or its subclasses.
/// </summary>
public class Request<TVariables>
where TVariables : Variables
{
    [JsonPropertyName("query")]
    public string Query { get; init; }
    [JsonPropertyName("variables")]
    public TVariables? Variables { get; init; }
}
