/*
 * Result envelope that holds typed data and a list of errors; Succeeded is not part of the JSON
 * and must be set by the calling code.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Holocron;

public class Response<TData>
where TData : class
{
    [JsonPropertyName("data")]
    public TData? Data { get; set; }
    /// <summary>
    /// JsonIgnore keeps Succeeded out of both reading and writing, so a freshly deserialized
    /// response always has false here.
    /// </summary>
    [JsonIgnore]
    public bool Succeeded { get; set; }
    /// <summary>
    /// Starts empty, so a body without "errors" yields an empty sequence; an explicit JSON null
    /// still sets it to null.
    /// </summary>
    [JsonPropertyName("errors")]
    public IEnumerable<ResponseError>? Errors { get; set; } = [];
}
