namespace PelvaZo.Tray.Interfaces;

/// <summary>
/// Sends the analytics events of tray notifications. It has no members: it is resolved once at
/// startup and works through the notification events it subscribes to.
/// </summary>
public interface ITrayNotificationTelemetryService
{
}
