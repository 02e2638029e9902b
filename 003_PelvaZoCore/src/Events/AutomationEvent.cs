/*
 * Declares a Prism pub-sub event that carries an AutomationCommand payload to subscribers.
 */
using PelvaZo.Core.Enums;
using Prism.Events;

namespace PelvaZo.Events;

public class AutomationEvent: PubSubEvent<AutomationCommand>
{
}
