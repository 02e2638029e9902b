using Prism.Events;
using Prism.Regions;

namespace PelvaZo.Services.Iris.Events;

/// <summary>
///     Signals that a message should be toasted to the UI.
/// </summary>
public class IrisToasterMessageEvent
    : PubSubEvent<NavigationParameters>
{
}
