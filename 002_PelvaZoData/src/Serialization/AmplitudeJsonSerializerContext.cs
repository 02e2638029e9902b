using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using PelvaZo.Services.Dto.Models;
namespace PelvaZo.Data.Serialization;
/// <summary>
/// Source-generated JSON serializer context for Amplitude DTOs.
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
