using Prism.Regions;

namespace PelvaZo.Extensions;

/// <summary>
/// Region helpers the view models call when they leave a page that fills a region of its own.
/// </summary>
public static class RegionManagerExtensions
{
    /// <summary>
    /// Removes the views that are active in the named region; a region that is not there is left
    /// alone.
    /// </summary>
    public static void RemoveActiveViewByRegionName(this IRegionManager regionManager, string regionName)
    {
        if (regionManager?.Regions.ContainsRegionWithName(regionName) != true)
        {
            return;
        }

        var region = regionManager.Regions[regionName];
        foreach (var view in region.ActiveViews.ToList())
        {
            region.Remove(view);
        }
    }
}
