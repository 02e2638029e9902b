using PelvaZo.Services.Events;
using Prism.Events;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Events;

public class MainWindowActivated : PubSubEvent
{
}

/// <summary>
/// Brings the main window to the front even when another window has the focus.
/// </summary>
public class ForceActivateMainWindowEvent : PubSubEvent
{
}

/// <summary>
/// Published once the main window is open, with the payload it was opened for.
/// </summary>
public class MainWindowNavigationRequested : PubSubEvent<IMainWindowNavigationPayload>
{
}

/// <summary>
/// Closes the welcome region and says where to go next.
/// </summary>
public class CloseWelcomeRegionEvent : PubSubEvent<CloseWelcomeNavigationType>
{
}

public class ModernTrayMenuOpened : PubSubEvent
{
}

public class ModernTrayMenuClosed : PubSubEvent
{
}

public class NotificationsCenterOpenedEvent : PubSubEvent
{
}

public class NotificationsCenterClosedEvent : PubSubEvent
{
}
