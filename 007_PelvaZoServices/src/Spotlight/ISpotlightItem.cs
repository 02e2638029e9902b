/*
 * A spotlight candidate with a group and type, a bool check, and an action.
 */
using PelvaZo.Services.Enums;

namespace PelvaZo.Services.Spotlight
{
    public interface ISpotlightItem
    {
        SpotlightItemGroup Group { get; }

        SpotlightItemType Type { get; }

        bool Evaluate();

        void Action();
    }
}
