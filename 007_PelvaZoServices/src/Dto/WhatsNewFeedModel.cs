/*
 * Feed envelope with title, home and feed URLs, and an item array that may be null.
 */
namespace PelvaZo.Services.Dto
{
    public class WhatsNewFeedModel
    {
        public string? Title { get; set; }
        public string? HomePageUrl { get; set; }
        public string? FeedUrl { get; set; }
        public WhatsNewItem[]? Items { get; set; }
    }
}
