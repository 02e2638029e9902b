using System.Text.Json.Serialization;
using PelvaZo.Services.Dto.Models;

namespace PelvaZo.Data.Serialization;

/// <summary>
/// Source-generated JSON serializer context for Amplitude models.
/// </summary>
[JsonSourceGenerationOptions(
    WriteIndented = false,
    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull)]
[JsonSerializable(typeof(AmplitudeEventProperties))]
[JsonSerializable(typeof(AmplitudeUserProperties))]
[JsonSerializable(typeof(AmplitudeEvent))]
[JsonSerializable(typeof(AmplitudeRequestBody))]
[JsonSerializable(typeof(AmplitudeEvaluationContext))]
public partial class AmplitudeJsonSerializerContext : JsonSerializerContext
{
}
