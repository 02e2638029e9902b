/*
 * Declares storage for notification suppression entries: read them all, add one, remove one by
 * integer id, or remove every entry.
 */
using PelvaZo.Services.Dto;

namespace PelvaZo.Data.Repositories;

public interface INotificationSuppressionRepository
{
    IReadOnlyList<NotificationSuppressionApp> GetAll();
    bool Add(NotificationSuppressionApp notificationSuppressionApp);
    bool Remove(int id);
    bool RemoveAll();
}
