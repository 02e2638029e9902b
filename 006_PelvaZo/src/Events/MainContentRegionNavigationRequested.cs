using PelvaZo.Navigation;
using Prism.Events;

namespace PelvaZo.Events;

/// <summary>
/// The payload picks the main page. Settings, identity, privacy-controls and tools payloads also
/// carry their subpage. (003 holds a copy typed on its shorter IMainContentRegionNavigationParams;
/// the callers are all here and use the fuller one in PelvaZo.Navigation.)
/// </summary>
public class MainContentRegionNavigationRequested : PubSubEvent<IMainContentRegionNavigationParams>
{
}
