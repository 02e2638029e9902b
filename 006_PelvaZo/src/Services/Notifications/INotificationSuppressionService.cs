/*
 * Declares a notification suppression app list with add and remove calls, a count, a change event,
 * and a check by file path and notification types.
 */
using PelvaZo.Services.Dto;

namespace PelvaZo.Services.Notifications;

public interface INotificationSuppressionService
{
    event Action AppsChanged;
    bool AddApp(NotificationSuppressionApp app);
    IReadOnlyCollection<NotificationSuppressionApp> Apps { get; }
    int AppCount { get; }
    bool RemoveApp(int id);
    bool RemoveAll();
    bool IsAppInSuppressionList(string filePath, IEnumerable<NotificationType> notificationTypes);
}
