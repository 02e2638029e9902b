/*
 * Sets out a notification store: raw notifications go in, get marked read singly or all at once,
 * and get removed singly or all at once. Callers can ask whether any of a type fall today, between
 * days or in a time range, and can fetch the latest or the notification center list. Both
 * Subscribe overloads return an IDisposable; the item-level one takes a map from a raw
 * notification to T and an optional filter.
 */
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;

namespace PelvaZo.Services.Notifications
{
    public interface INotificationsManager
    {
        bool AreNotificationsViewed { get; set; }

        void MarkAsRead(string id);

        void MarkAllAsRead();

        void Remove(string id);

        void RemoveAll();

        void Add(IRawNotification rawNotification);

        bool AnyNotificationsToday(NotificationType type);

        bool AnyNotificationsBetweenDays(NotificationType type, DateTime startDay, DateTime endDay);

        bool AnyNotificationsInRange(NotificationType type, DateTime start, DateTime end);

        IEnumerable<IRawNotification> GetNotificationCenterNotifications();

        IDisposable Subscribe(BulkChangeType type, Action action, Func<bool>? filter = null);

        IDisposable Subscribe<T>(ItemChangeType type, Action<T> action, Func<IRawNotification, T> map, Func<IRawNotification, bool>? filter = null);

        IRawNotification GetLatestNotification(NotificationType type);
    }

    /// <summary>
    /// Created and Add are aliases of Added, all 0, so they compare equal; the distinct values are
    /// 0, 1 and 2.
    /// </summary>
    public enum ItemChangeType
    {
        Added,
        Removed,
        Read,
        Created = Added,
        Add = Added,
    }

    /// <summary>
    /// The distinct values are 4, 8 and 16; MarkedAsRead equals ReadAll and Removed equals
    /// RemovedAll.
    /// </summary>
    public enum BulkChangeType
    {
        RemovedAll = 4,
        ReadAll = 8,
        ReadStateChanged = 16,
        MarkedAsRead = ReadAll,
        Removed = RemovedAll,
    }
}
