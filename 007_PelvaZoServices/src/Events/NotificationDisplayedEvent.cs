using Prism.Events;

namespace PelvaZo.Services.Events;

/// <summary>
/// Used by ModuleControllerSkus agent to display a notification inside the MainWindow.
/// The notification token is sent as the only payload of the event.
/// </summary>
public class NotificationDisplayed : PubSubEvent<string>
{
}

/// <summary>
/// Used by ModuleControllerSkus agent to close a notification inside the MainWindow.
/// The notification token is sent as the only payload of the event.
/// </summary>
public class NotificationClosed : PubSubEvent<string>
{
}
