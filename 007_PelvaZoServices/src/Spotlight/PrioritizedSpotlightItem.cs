using System;
using PelvaZo.Services.Enums;

namespace PelvaZo.Services.Spotlight;

/// <summary>
/// Represents a spotlight item that should always render in sort order without triggering paging
/// </summary>
public record PrioritizedSpotlightItem : BaseSpotlightItem
{
    /// <summary>
    /// isSnoozed becomes the base skip check. Weight gives unlisted types 0, below every listed
    /// weight (lowest listed is 920), and unlike Ordinal it never throws.
    /// </summary>
    public PrioritizedSpotlightItem(
        SpotlightItemType type,
        Func<bool> evaluate,
        Func<SpotlightItemType, bool> isSnoozed,
        Action action)
        : base(SpotlightItemGroup.Prioritized, type, evaluate, isSnoozed, action)
    {
    }

    /// <summary>
    /// Weight used in sorting order for the <see cref="PrioritizedSpotlightItem">spotlight item</see> associated prioritized list.
    /// </summary>
    /// <remarks>
    /// Sorting order does not consider odd/even design (odd => page #1, even => page #0).
    /// </remarks>
    public int Weight => Type switch
    {
        SpotlightItemType.OmniscanSkipped => 1000,
        SpotlightItemType.NoScan => 995,
        SpotlightItemType.TrialEligible => 950,
        SpotlightItemType.AdvisorScoreFair => 930,
        SpotlightItemType.AdvisorScoreGood => 920,
        _ => 0
    };
}
