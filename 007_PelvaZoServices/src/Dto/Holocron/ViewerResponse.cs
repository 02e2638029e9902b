/*
 * Wraps the viewer under the "viewer" key; as a class it meets Response<TData>'s class constraint
 * and can serve as its data type.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Holocron;

public class ViewerResponse
{
    /// <summary>
    /// No initializer, so Viewer is null when the key is absent.
    /// </summary>
    [JsonPropertyName("viewer")]
    public Viewer Viewer { get; set; }
}
