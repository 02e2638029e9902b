/*
 * Prism pub-sub event whose payload is an IValreTecControllerX instance for subscribers.
 */
using PelvaZo.Services.Interfaces.Controllers;
using Prism.Events;

namespace PelvaZo.Services.Events
{
    public class ValreTecConnectionEstablishedEvent : PubSubEvent<IValreTecControllerX>
    {
    }
}
