/*
 * Declares a Prism pub-sub event that carries a Theme value to subscribers.
 */
using PelvaZo.Core.Enums;
using Prism.Events;

namespace PelvaZo.Events
{
    public class ThemeChanged : PubSubEvent<Theme>
    {
    }
}
