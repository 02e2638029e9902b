using System;
using PelvaZo.Services.Enums;

namespace PelvaZo.Services.Spotlight;

/// <summary>
/// Represents a Spotlight item
/// </summary>
public record BaseSpotlightItem : ISpotlightItem
{
    private readonly SpotlightItemGroup _group;
    private readonly SpotlightItemType _type;
    private readonly Func<bool> _evaluate;
    private readonly Func<SpotlightItemType, bool> _shouldSkip;
    private readonly Action _action;

    /// <summary>
    /// Initializes an instance of the <see cref="BaseSpotlightItem">BaseSpotlightItem</see>.
    /// </summary>
    /// <param name="group">The spotlight item group.<see cref="SpotlightItemGroup">Read more</see></param>
    /// <param name="type">The spotlight item type.<see cref="SpotlightItemType">Read more</see></param>
    /// <param name="evaluate">Determines whether the item's action should render (e.g. Show menu item).</param>
    /// <param name="shouldSkip">Determines whether the item should not render (e.g. Item has been acted upon or no work to do).</param>
    /// <param name="action">Encapsulates the action for each item's menu item.</param>
    public BaseSpotlightItem(
        SpotlightItemGroup group,
        SpotlightItemType type,
        Func<bool> evaluate,
        Func<SpotlightItemType, bool> shouldSkip,
        Action action)
    {
        // Any delegate may be null; each call below falls back when it is.
        _group = group;
        _type = type;
        _evaluate = evaluate;
        _shouldSkip = shouldSkip;
        _action = action;
    }

    /// <inheritdoc/>
    public SpotlightItemGroup Group => _group;

    /// <inheritdoc/>
    public SpotlightItemType Type => _type;

    /// <inheritdoc/>
    public bool Evaluate()
    {
        // The skip check runs first and wins: a skipped item is hidden even if evaluate would
        // return true, and evaluate is not called. A null skip delegate means never skip.
        if (_shouldSkip?.Invoke(Type) ?? false)
        {
            return false;
        }

        // With no evaluate delegate the item never renders.
        return _evaluate?.Invoke() ?? false;
    }

    /// <inheritdoc/>
    public void Action() => _action?.Invoke();
}
