using PelvaZo.Services.Iris.Models.ControlStatementChain;
using Prism.Events;

namespace PelvaZo.Services.Iris.Events;

/// <summary>
///     Signals deactivation of an Iris target.
/// </summary>
public class IrisTargetDeactivationEvent
    : PubSubEvent<Message>
{
}
