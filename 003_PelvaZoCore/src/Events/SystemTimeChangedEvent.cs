/*
 * Declares a Prism pub-sub event that has no payload, so it serves purely as a signal.
 */
using Prism.Events;

namespace PelvaZo.Events;

public class SystemTimeChangedEvent : PubSubEvent
{
}
