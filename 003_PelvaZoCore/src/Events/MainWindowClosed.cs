/*
 * Declares a Prism pub-sub event that is published without any payload.
 */
using Prism.Events;

namespace PelvaZo.Events;

public class MainWindowClosed : PubSubEvent
{
}
