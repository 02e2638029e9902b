/*
 * Declares a Prism pub-sub event that carries CheckForUpdatesOptions to its subscribers.
 */
using PelvaZo.Core.Models;
using Prism.Events;

namespace PelvaZo.Events;

public class CheckForUpdatesEvent : PubSubEvent<CheckForUpdatesOptions>
{
}
