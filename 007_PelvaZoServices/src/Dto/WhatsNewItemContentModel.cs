/*
 * Displayable form of a What's New item, mirroring the feed item's fields but typing InfoType as
 * WhatsNewType and adding FeedId and Version, with bullets in a plain text model.
 */
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Dto
{
    public class WhatsNewItemContentModel
    {
        /// <summary>
        /// Starts empty, so bullets can be added without a null check.
        /// </summary>
        public ICollection<WhatsNewBulletPointContentModel> BulletPoints { get; set; } = new List<WhatsNewBulletPointContentModel>();

        public int FeedId { get; set; }

        public string? Headline { get; set; }

        public string? SectionHeader { get; set; }

        public string? CtaButtonText { get; set; }

        public string? CtaAction { get; set; }

        public string? CtaUrl { get; set; }

        public string? ImageName { get; set; }

        public bool StartTrialIfAvailable { get; set; }

        public bool AutomaticallyShowToUser { get; set; }

        // Stores the type (or important level) of what's-new notice.
        public WhatsNewType InfoType { get; set; }

        // Type of who is expected to see this message.
        public string? Audience { get; set; }

        public string? Version { get; set; }
    }

    /// <summary>
    /// Bullet text without the JSON key mapping used by the feed's bullet model.
    /// </summary>
    public class WhatsNewBulletPointContentModel
    {
        public string? BulletPointText { get; set; }
    }
}
