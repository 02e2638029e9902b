/*
 * Declares a Prism pub-sub event that carries main content region navigation parameters.
 */
using Prism.Events;

namespace PelvaZo.Core.Events;

public class MainContentRegionNavigationRequested : PubSubEvent<IMainContentRegionNavigationParams>
{
}
