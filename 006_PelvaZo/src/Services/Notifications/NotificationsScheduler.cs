/*
 * Keeps a prioritized list of pending notifications and decides when the entry treated as shown
 * should give way to the head of that list. Add turns each raw notification into metadata through
 * the factory, merges it into an existing group entry or appends it, then re-sorts by weight and
 * timestamp. NotificationAvailable is raised only when the head takes over from the current entry.
 * TryReschedule and TryRemove raise or lower an entry's schedule count, and TryRemove drops the
 * entry once that count reaches zero. Every access to the list and the current entry happens under
 * one lock.
 */
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Notifications;

public class NotificationsScheduler : INotificationsScheduler
{
    /// <summary>
    /// Arguments are the previous notification, the new one and the replace reason name; the reason
    /// is an empty string when nothing was current.
    /// </summary>
    public event Action<IRawNotification?, IRawNotification?, string>? NotificationAvailable;

    /// <summary>
    /// The entry treated as shown; null until the first Add, and reset to the list head when it is
    /// removed.
    /// </summary>
    private NotificationMetadata? _current;

    // all notifications that should be shown to the user
    private readonly List<NotificationMetadata> _entries = new();

    private readonly INotificationMetadataFactory _notificationMetadataFactory;
    private readonly ILogger<NotificationsScheduler> _logger;

    public NotificationsScheduler(INotificationMetadataFactory notificationMetadataFactory, ILoggerFactory loggerFactory)
    {
        _notificationMetadataFactory = notificationMetadataFactory;
        _logger = loggerFactory.CreateLogger<NotificationsScheduler>();
    }

    private readonly object _locker = new();

    public void TryReschedule(string notificationId)
    {
        lock (_locker)
        {
            _logger.Info($"Attempting to reschedule notification with id: {notificationId}");

            // Matches the ID case-sensitively, whereas TryRemove ignores case; entries that cannot
            // requeue keep their count.
            var metadata = _entries.FirstOrDefault(x => string.Equals(x.Notification.ID, notificationId));

            _logger.Info($"Attempting to reschedule metadata: {metadata}");

            if (metadata is not null && metadata.CanRequeue)
            {
                metadata.IncrementScheduleCount();
            }
        }
    }

    public void TryRemove(string notificationId)
    {
        lock (_locker)
        {
            _logger.Info($"Attempting to remove notification with id: {notificationId}");

            var metadata = _entries.FirstOrDefault(x =>
                string.Equals(x.Notification.ID, notificationId, StringComparison.InvariantCultureIgnoreCase));

            if (metadata == null)
            {
                return;
            }

            // The entry stays queued while its schedule count is above zero, so each reschedule
            // lets it survive one more removal.
            if (metadata.DecrementScheduleCount() == 0)
            {
                _entries.Remove(metadata);
            }

            // Current falls back to the list head, or null when the list is empty; no event is
            // raised here.
            if (_current == metadata)
            {
                _current = PeekNext();
            }
        }
    }

    /// <summary>
    /// Queues the notification by its metadata. NotificationAvailable is raised when nothing was
    /// current (with no previous notification) or when the new head of the queue replaces the
    /// current one (same group, or higher priority over a replaceable one).
    /// </summary>
    public void Add(IRawNotification notification)
    {
        NotificationMetadata? previous;
        NotificationMetadata? next;
        ReplaceReason reason;

        lock (_locker)
        {
            Add(_notificationMetadataFactory.Create(notification));

            previous = _current;
            next = PeekNext();
            // The list cannot be empty after the Add above, so next is non-null; with no previous
            // entry the head always becomes current.
            reason = previous is null ? ReplaceReason.DoNotReplace : ShouldReplace(previous, next!);
            if (previous is not null && reason == ReplaceReason.DoNotReplace)
            {
                return;
            }

            _current = next;
        }

        // Raised after the lock is released, so the lock is not held while handlers run.
        NotificationAvailable?.Invoke(previous?.Notification, next?.Notification, previous is null ? string.Empty : reason.ToString());
    }

    public IRawNotification? Peek()
    {
        lock (_locker)
        {
            return PeekNext()?.Notification;
        }
    }

    private NotificationMetadata? PeekNext()
    {
        return _entries.Count > 0 ? _entries[0] : null;
    }

    /// <summary>Adds a notification to the list of notifications, updating the existing notification should it already be present</summary>
    private void Add(NotificationMetadata metadata)
    {
        _logger.Info($"Adding metadata: {metadata}");

        var addedToList = true;
        if (metadata.HasGroup)
        {
            bool FindMatchingGroup(NotificationMetadata x) =>
                x.HasGroup && string.Equals(x.Group, metadata.Group, StringComparison.OrdinalIgnoreCase);

            var existingIndex = _entries.FindIndex(FindMatchingGroup);

            if (existingIndex != -1)
            {
                // The with expression copies the existing entry, so values not listed here, such
                // as its timestamp, carry over and the group keeps its place among entries of
                // equal weight.
                _entries[existingIndex] = _entries[existingIndex] with
                {
                    Notification = metadata.Notification,
                    Weight = metadata.Weight,
                    CanRequeue = metadata.CanRequeue,
                    CanBeReplaced = metadata.CanBeReplaced,
                };

                addedToList = false;
            }
        }

        if (addedToList)
        {
            _entries.Add(metadata);
        }

        // Sorting after every add keeps the highest-priority entry at index 0, which PeekNext
        // relies on.
        _entries.Sort(SortMetadata);
    }

    private enum ReplaceReason
    {
        DoNotReplace,
        SameGroup,
        HigherPriority,
    }

    private ReplaceReason ShouldReplace(NotificationMetadata current, NotificationMetadata next)
    {
        if (current == next)
        {
            return ReplaceReason.DoNotReplace;
        }

        if (current.HasGroup && string.Equals(current.Group, next.Group, StringComparison.OrdinalIgnoreCase))
        {
            return ReplaceReason.SameGroup;
        }

        // Example: a current weight of 2 and a next weight of 7 give -1 * 2.CompareTo(7) = 1, so a
        // replaceable current gives way; with equal weights, an earlier next timestamp also wins.
        if (current.CanBeReplaced && SortMetadata(current, next) > 0)
        {
            return ReplaceReason.HigherPriority;
        }

        return ReplaceReason.DoNotReplace;
    }

    /// <summary>
    ///     &lt; 0 : first is less than second (first should be closer to the front of the list)
    ///         0 : first is the same as second
    ///     &gt; 0 : first is greater than second (first should be closer to the end of the list)
    /// </summary>
    private int SortMetadata(NotificationMetadata? first, NotificationMetadata? second)
    {
        if (ReferenceEquals(first, second))
        {
            return 0;
        }

        if (first is null)
        {
            return 1;
        }

        if (second is null)
        {
            return -1;
        }

        // Negated so that heavier entries come first: for weights 5 and 3 this gives -1 * 1 = -1,
        // which puts 5 ahead.
        var weightSort = -1 * first.Weight.CompareTo(second.Weight);

        if (weightSort != 0)
        {
            return weightSort;
        }

        var timeStampSort = first.TimeStamp.CompareTo(second.TimeStamp);

        return timeStampSort;
    }

    private static string? GetCloseReason(ReplaceReason reason, NotificationMetadata metadata)
    {
        // HigherPriority maps to "requeue" or "remove" depending on whether the displaced entry
        // can requeue; DoNotReplace maps to null.
        return reason switch
        {
            ReplaceReason.SameGroup => "replace",
            ReplaceReason.HigherPriority => metadata.CanRequeue ? "requeue" : "remove",
            _ => null,
        };
    }
}
