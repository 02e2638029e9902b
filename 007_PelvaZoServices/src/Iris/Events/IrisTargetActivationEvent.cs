using PelvaZo.Services.Iris.Models.ControlStatementChain;
using Prism.Events;

namespace PelvaZo.Services.Iris.Events;

/// <summary>
///     Signals activation of an Iris target.
/// </summary>
public class IrisTargetActivationEvent
    : PubSubEvent<Message>
{
}
