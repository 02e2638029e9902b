using PelvaZo.Interfaces;
using Prism.Events;

namespace PelvaZo.Events;

/// <summary>
/// Asks the main window to show a primary modal; NavigationEventExtensions builds the payload.
/// </summary>
public class DisplayPrimaryModalEvent : PubSubEvent<IPrimaryModalEventPayload>
{
}

public class DisplaySecondaryModalEvent : PubSubEvent<ISecondaryModalEventPayload>
{
}

public class DisplayTertiaryModalEvent : PubSubEvent<ITertiaryModalEventPayload>
{
}

public class ClosePrimaryModalEvent : PubSubEvent
{
}

public class CloseSecondaryModalEvent : PubSubEvent
{
}
