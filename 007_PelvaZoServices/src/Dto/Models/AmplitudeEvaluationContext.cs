/*
 * Wraps user properties as the "user_properties" JSON member of an Amplitude evaluation context.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto.Models
{
    public class AmplitudeEvaluationContext
    {
        [JsonPropertyName("user_properties")]
        public AmplitudeUserProperties? UserProperties { get; set; }
    }
}
