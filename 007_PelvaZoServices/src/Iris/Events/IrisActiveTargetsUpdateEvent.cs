using System.Collections.Generic;
using PelvaZo.Services.Iris.Models.ControlStatementChain;
using Prism.Events;

namespace PelvaZo.Services.Iris.Events;

/// <summary>
///     Signals that the list of Iris targets has been updated.
/// </summary>
public class IrisActiveTargetsUpdateEvent
    : PubSubEvent<List<Message>>
{
}
