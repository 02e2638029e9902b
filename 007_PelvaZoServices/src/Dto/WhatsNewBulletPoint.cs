/*
 * Single bullet text, read from the JSON key iris_whats_new_bullet_point.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto
{
    public class WhatsNewBulletPoint
    {
        [JsonPropertyName("iris_whats_new_bullet_point")]
        public string? BulletPointText { get; set; }
    }
}
