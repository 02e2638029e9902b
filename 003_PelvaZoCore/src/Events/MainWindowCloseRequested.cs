/*
 * Declares a Prism pub-sub event that carries a CloseReason value to subscribers.
 */
using PelvaZo.Core.Enums;
using Prism.Events;

namespace PelvaZo.Events;

public class MainWindowCloseRequested : PubSubEvent<CloseReason>
{
}
