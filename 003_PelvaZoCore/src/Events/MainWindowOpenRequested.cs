/*
 * Declares a Prism pub-sub event that carries a main window navigation payload.
 */
using PelvaZo.Core.Interfaces;
using Prism.Events;

namespace PelvaZo.Events;

public class MainWindowOpenRequested : PubSubEvent<IMainWindowNavigationPayload>
{
}
