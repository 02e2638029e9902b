#nullable disable
using System.Text.Json.Serialization;
using PelvaZo.Services.Dto.Models;
namespace PelvaZo.Data.Serialization
{
    /// <summary>
    /// Full-codegen JSON serializer context for all Amplitude HTTP API types.
    /// Includes [JsonSourceGenerationOptions] so that Default writes compact
    /// JSON and skips null values.
    /// </summary>
    [JsonSourceGenerationOptions(
        WriteIndented = false,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull)]
    [JsonSerializable(typeof(AmplitudeEventProperties))]
    [JsonSerializable(typeof(AmplitudeUserProperties))]
    [JsonSerializable(typeof(AmplitudeEvent))]
    [JsonSerializable(typeof(AmplitudeRequestBody))]
    [JsonSerializable(typeof(AmplitudeEvaluationContext))]
    public partial class AmplitudeJsonSerializerContext : JsonSerializerContext { }
}
