using Prism.Events;

namespace PelvaZo.Events;

/// <summary>
/// Unlike MainWindowOpenRequested, this carries no payload and no navigation details.
/// </summary>
public class MainWindowOpened : PubSubEvent
{
}
