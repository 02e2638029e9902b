/*
 * Declares a Prism pub-sub event that signals subscribers without passing any payload.
 */
using Prism.Events;

namespace PelvaZo.Events;

public class ServiceNotRespondingEvent : PubSubEvent
{
}
