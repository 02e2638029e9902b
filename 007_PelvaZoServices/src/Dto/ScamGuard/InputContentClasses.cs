namespace PelvaZo.Services.Dto.ScamGuard;

using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

/// <summary>
/// Represents text content in an input message.
/// </summary>
public record InputTextContent : IInputContent
{
    /// <summary>
    /// The type strings in these records are wire tags written into JSON, so keep them unchanged.
    /// </summary>
    [JsonPropertyName("type")]
    public string Type { get; init; } = "input_text";

    [JsonPropertyName("text")]
    [Required]
    public string Text { get; init; }
}

/// <summary>
/// Represents an input file attached to a message.
/// </summary>
public record InputFileContent : IInputContent
{
    [JsonPropertyName("type")]
    public string Type { get; init; } = "input_file";

    /// <summary>
    /// FileData, FileId and FileUrl are all optional and nullable.
    /// </summary>
    [JsonPropertyName("file_data")]
    public string? FileData { get; init; }

    [JsonPropertyName("file_id")]
    public string? FileId { get; init; }

    [JsonPropertyName("file_url")]
    public string? FileUrl { get; init; }

    [JsonPropertyName("filename")]
    public string? Filename { get; init; }

    /// <summary>
    /// JsonIgnore leaves this out of serialization in both directions.
    /// </summary>
    [JsonIgnore]
    public string? OriginalFilePath { get; init; }
}

/// <summary>
/// Represents an input image attached to a message.
/// </summary>
public record InputImageContent : IInputContent
{
    [JsonPropertyName("type")]
    public string Type { get; init; } = "input_image";

    [JsonPropertyName("image_url")]
    [Required]
    public string ImageUrl { get; init; }

    // Custom fields
    [JsonPropertyName("ocr_text")]
    public string? OcrText { get; init; }

    [JsonPropertyName("qr_code")]
    public string? QrCode { get; init; }

    /// <summary>
    /// As in InputFileContent, this is never serialized.
    /// </summary>
    [JsonIgnore]
    public string? OriginalFilePath { get; init; }
}
