/*
 * One What's New item as it arrives in the feed; attributed properties bind to snake_case keys,
 * while the rest bind under their own names according to the serializer's naming settings.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto
{
    public class WhatsNewItem
    {
        [JsonPropertyName("id")]
        public int Id { get; set; }

        /// <summary>
        /// Starts as an empty list, so an item whose JSON has no bullets still yields a usable
        /// collection.
        /// </summary>
        public List<WhatsNewBulletPoint> BulletPoints { get; set; } = new List<WhatsNewBulletPoint>();

        public string? Headline { get; set; }

        [JsonPropertyName("section_header")]
        public string? SectionHeader { get; set; }

        [JsonPropertyName("cta_button_text")]
        public string? CTAButtonText { get; set; }

        [JsonPropertyName("cta_url")]
        public string? CTAUrl { get; set; }

        [JsonPropertyName("cta_action")]
        public string? CTAAction { get; set; }

        public string? ApplicationVersionNumber { get; set; }

        public string? ImageName { get; set; }

        public string? Audience { get; set; }

        /// <summary>
        /// Kept as raw text here, whereas the content model types it as WhatsNewType.
        /// </summary>
        public string? InfoType { get; set; }

        public bool StartTrialIfAvailable { get; set; }

        [JsonPropertyName("automatically_show_to_user")]
        public bool AutomaticallyShowToUser { get; set; }
    }
}
