using System;
using PelvaZo.Services.Enums;

namespace PelvaZo.Services.Spotlight;

/// <summary>
/// Represents a spotlight items that should render during idle.
/// </summary>
public record IdleSpotlightItem : BaseSpotlightItem
{
    /// <summary>
    /// Ordinal throws ArgumentOutOfRangeException for any type except ScheduleScan,
    /// NotificationsSettings and GiveFeedback, so only those types should become idle items.
    /// </summary>
    public IdleSpotlightItem(SpotlightItemType type, Func<bool> evaluate, Func<SpotlightItemType, bool> isDismissed, Action action)
        : base(SpotlightItemGroup.Idle, type, evaluate, isDismissed, action)
    {
    }

    /// <summary>
    /// Provides an integer indicating the overall index of render for the <see cref="IdleSpotlightItem">spotlight item</see>
    /// </summary>
    /// <remarks>
    /// This value is not used for sorting, but achieves grouping when combined with menu paging.
    /// </remarks>
    public int Ordinal => Type switch
    {
        // Core Idle Items (Page 0) - Evens
        SpotlightItemType.ScheduleScan => 2,
        SpotlightItemType.NotificationsSettings => 4,
        SpotlightItemType.GiveFeedback => 8,
        _ => throw new ArgumentOutOfRangeException()
    };
}
