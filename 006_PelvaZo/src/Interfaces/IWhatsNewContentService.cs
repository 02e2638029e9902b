/*
 * Declares a What's New content source that is configured, refreshed asynchronously, and queried
 * for the current item of a type and the centre entry list.
 */
using PelvaZo.Models;
using PelvaZo.Services.Dto;

namespace PelvaZo.Interfaces
{
    public interface IWhatsNewContentService
    {
        void SetShownForVersion(string version);
        Task GetUpdatedWhatsNewContentAsync();
        /// <summary>
        /// Takes an automaticDisplay flag that defaults to true when the caller omits it.
        /// </summary>
        WhatsNewItemContentModel GetCurrentWhatsNewContentForType(WhatsNewType type, bool automaticDisplay = true);
        List<WhatsNewCenterEntry> GetWhatsNewCenterList();
        void Configure();
    }
}
