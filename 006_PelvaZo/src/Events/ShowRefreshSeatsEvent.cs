using Prism.Events;

namespace PelvaZo.Events
{
    /// <summary>
    /// Is triggered by response from business framework to show refresh seats button
    /// </summary>
    public class ShowRefreshSeatsEvent : PubSubEvent
    { }
}
