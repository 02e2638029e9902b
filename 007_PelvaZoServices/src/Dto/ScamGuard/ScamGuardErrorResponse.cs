using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.ScamGuard;

/// <summary>
/// Error reply wrapper; Error stays null if the JSON has no "error" key.
/// </summary>
public class ScamGuardErrorResponse
{
    /// <summary>
    /// Error object response.
    /// </summary>
    [JsonPropertyName("error")]
    public ResponseError Error { get; set; }
}
