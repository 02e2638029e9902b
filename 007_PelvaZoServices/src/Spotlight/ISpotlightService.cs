/*
 * Initializes, returns the latest item, raises nullable events on item change and scan start, and
 * snoozes or dismisses items.
 */
namespace PelvaZo.Services.Spotlight
{
    public interface ISpotlightService
    {
        void Initialize();

        ISpotlightItem GetLatestItem();

        event Action<ISpotlightItem>? SpotlightItemChanged;

        event Action? SpotlightScanStarted;

        void SnoozeItem(ISpotlightItem item);

        void DismissItem(ISpotlightItem item);
    }
}
