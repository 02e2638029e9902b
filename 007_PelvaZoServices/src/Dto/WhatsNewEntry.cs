using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto
{
    // This class holds the current version of the message, timestamp, and all the strings in one language.
    public class WhatsNewEntry
    {
        // Stores version of of content's string
        public string? Version { get; set; }

        // Stores the date and time the current version of the message was shown.
        public DateTime Timestamp { get; init; } = DateTime.UtcNow;

        // Stores MB product language.
        public string? Language { get; set; }

        // Stores if the current version of the message was or not once in the past in the current language.
        public bool WasShown { get; set; }

        /// <summary>
        /// Starts as an empty list, so items can be added without a null check. The setter can
        /// still replace it with null.
        /// </summary>
        public ICollection<WhatsNewItemContentModel> Content { get; set; } = new List<WhatsNewItemContentModel>();
    }
}
