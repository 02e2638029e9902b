/*
 * Declares a Prism pub-sub event that carries an ExitCodes value to subscribers.
 */
using PelvaZo.Core.Enums;
using Prism.Events;

namespace PelvaZo.Events;

public class ExitUIRequested : PubSubEvent<ExitCodes>
{
}
