#nullable enable
namespace PelvaZo.Data.Serialization;

using System.Text.Json.Serialization;
using PelvaZo.Services.Dto.Models;

[JsonSerializable(typeof(AmplitudeEventProperties))]
[JsonSerializable(typeof(AmplitudeUserProperties))]
[JsonSerializable(typeof(AmplitudeEvent))]
[JsonSerializable(typeof(AmplitudeRequestBody))]
[JsonSerializable(typeof(AmplitudeEvaluationContext))]
[JsonSourceGenerationOptions(WriteIndented = false, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull)]
public partial class AmplitudeJsonSerializerContext : JsonSerializerContext;
