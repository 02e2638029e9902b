using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Models;

/// <summary>
/// One error code of a shredding run and how many files failed with it.
/// </summary>
public class ShredError
{
    [JsonPropertyName("errorCode")]
    public int? ErrorCode { get; set; }

    [JsonPropertyName("filesCount")]
    public int? FilesCount { get; set; }
}
