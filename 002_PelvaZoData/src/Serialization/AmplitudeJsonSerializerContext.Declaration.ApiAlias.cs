using System.Text.Json.Serialization;

using API = PelvaZo.Services.Dto.Models;

namespace PelvaZo.Data.Serialization
{
    // Source-generated serializer for Amplitude API.
    [JsonSerializable(typeof(API.AmplitudeEventProperties))]
    [JsonSerializable(typeof(API.AmplitudeUserProperties))]
    [JsonSerializable(typeof(API.AmplitudeEvent))]
    [JsonSerializable(typeof(API.AmplitudeRequestBody))]
    [JsonSerializable(typeof(API.AmplitudeEvaluationContext))]
    [JsonSourceGenerationOptions(WriteIndented = false,
                                 DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull)]
    public partial class AmplitudeJsonSerializerContext : JsonSerializerContext
    {
    }
}
