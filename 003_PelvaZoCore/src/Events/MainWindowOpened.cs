using PelvaZo.Core.Interfaces;
using Prism.Events;

namespace PelvaZo.Events;

/// <summary>
/// Published once the main window is open, with the navigation it was opened for.
/// </summary>
public class MainWindowOpened : PubSubEvent<IMainWindowNavigationPayload>
{
}
