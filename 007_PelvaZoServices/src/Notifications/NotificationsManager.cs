/*
 * Wraps the notification store and adds change events on top of it. Read-only queries go straight
 * to INotificationsService. Each mutating call first changes the store, then raises an item event
 * (ItemChangeType) with the affected notification or a bulk event (BulkChangeType), and ends with
 * BulkChangeType.ReadStateChanged. Callers register for one enum value at a time through
 * Subscribe, which wraps their callback with its filter and exception logging. It returns an
 * IDisposable that removes the callback again.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Services.Notifications;

public class NotificationsManager : INotificationsManager
{
    private readonly INotificationsService _notificationsService;
    private readonly ILogger<NotificationsManager> _logger;
    /// <summary>
    /// Keyed by the boxed enum value. Enum equality also compares the enum type, so ItemChangeType
    /// and BulkChangeType values never share a list even when their numbers match. Each list is
    /// locked by whoever reads or changes it.
    /// </summary>
    private readonly ConcurrentDictionary<Enum, List<Action<IRawNotification>>> _subscriptions = new();

    public NotificationsManager(INotificationsService notificationsService, ILoggerFactory loggerFactory)
    {
        _notificationsService = notificationsService;
        _logger = loggerFactory.CreateLogger<NotificationsManager>();
    }

    public bool AnyNotificationsToday(NotificationType type)
    {
        return _notificationsService.AnyNotificationsToday(type);
    }

    public bool AnyNotificationsBetweenDays(NotificationType type, DateTime startDay, DateTime endDay)
    {
        return _notificationsService.AnyNotificationsBetweenDays(type, startDay, endDay);
    }

    public bool AnyNotificationsInRange(NotificationType type, DateTime start, DateTime end)
    {
        return _notificationsService.AnyNotificationsInRange(type, start, end);
    }

    public IRawNotification? GetLatestNotification(NotificationType type)
    {
        return _notificationsService.GetLatestNotification(type);
    }

    public IEnumerable<IRawNotification> GetNotificationCenterNotifications()
    {
        // Relies on the numeric order of NotificationType. Every type with a value lower than
        // RebootRequired is included, plus MassUnquarantineCompleted, so a new type placed before
        // RebootRequired shows up here automatically.
        return _notificationsService.GetRawNotifications(n => n.NotificationType < NotificationType.RebootRequired ||
                                                              n.NotificationType == NotificationType.MassUnquarantineCompleted);
    }

    public bool AreNotificationsViewed
    {
        get => _notificationsService.AreNotificationsViewed;
        set => _notificationsService.AreNotificationsViewed = value;
    }

    public void MarkAsRead(string id)
    {
        var rawNotification = _notificationsService.MarkAsRead(id);
        NotifySubscribers(ItemChangeType.Read, rawNotification);
        NotifySubscribers(BulkChangeType.ReadStateChanged, null);
    }

    public void MarkAllAsRead()
    {
        _notificationsService.MarkAllAsRead();
        NotifySubscribers(BulkChangeType.ReadAll, null);
        NotifySubscribers(BulkChangeType.ReadStateChanged, null);
    }

    public void Remove(string id)
    {
        var rawNotification = _notificationsService.Remove(id);
        NotifySubscribers(ItemChangeType.Removed, rawNotification);
        NotifySubscribers(BulkChangeType.ReadStateChanged, null);
    }

    public void RemoveAll()
    {
        _notificationsService.RemoveAll();
        NotifySubscribers(BulkChangeType.RemovedAll, null);
        NotifySubscribers(BulkChangeType.ReadStateChanged, null);
    }

    public void Add(IRawNotification rawNotification)
    {
        try
        {
            _notificationsService.Add(rawNotification);
            _logger.LogInformation($"Added notification: {rawNotification}");
        }
        catch (Exception ex)
        {
            _logger.LogWarning(ex, $"Failed to save notification [{rawNotification?.ID}][{rawNotification?.NotificationType}][{rawNotification?.NotificationType.ToString()}]");
        }

        // Subscribers are notified even when saving throws, because the exception above is only
        // logged.
        NotifySubscribers(ItemChangeType.Added, rawNotification);
        NotifySubscribers(BulkChangeType.ReadStateChanged, null);
    }

    public IDisposable Subscribe(BulkChangeType type, Action action, Func<bool>? filter = null)
    {
        // The first subscriber for a type creates the list. Later subscribers append under that
        // list's lock, the same lock taken by NotifySubscribers and Unsubscribe.
        _subscriptions.AddOrUpdate(type,
            _ => [Action],
            (_, actions) =>
            {
                lock (actions)
                {
                    actions.Add(Action);
                }

                return actions;
            });

        return new Subscription
        {
            Unsubscribe = () =>
            {
                if (!_subscriptions.TryGetValue(type, out var actions))
                {
                    return;
                }

                lock (actions)
                {
                    // Remove finds this subscription's wrapper because delegates made from the
                    // same local function and closure compare equal. An emptied list stays in the
                    // dictionary.
                    actions.Remove(Action);
                }
            }
        };

        // A null filter lets the call through, since null == false is false. Any exception from
        // the filter or action is logged and swallowed, so the remaining subscribers still run.
        // The notification argument is ignored for bulk events.
        void Action(IRawNotification notification)
        {
            try
            {
                if (filter?.Invoke() == false)
                {
                    return;
                }

                action();
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, $"Failed to notify subscriber for operation [{type}]");
            }
        }
    }

    public IDisposable Subscribe<T>(ItemChangeType type, Action<T> action, Func<IRawNotification, T> map, Func<IRawNotification, bool>? filter = null)
    {
        _subscriptions.AddOrUpdate(type,
            _ => [Action],
            (_, actions) =>
            {
                lock (actions)
                {
                    actions.Add(Action);
                }

                return actions;
            });

        return new Subscription
        {
            Unsubscribe = () =>
            {
                if (!_subscriptions.TryGetValue(type, out var actions))
                {
                    return;
                }

                lock (actions)
                {
                    actions.Remove(Action);
                }
            }
        };

        // Same wrapper as the bulk overload, except that the filter sees the raw notification and
        // map turns it into T before action runs. Exceptions from map are caught as well.
        void Action(IRawNotification notification)
        {
            try
            {
                if (filter?.Invoke(notification) == false)
                {
                    return;
                }

                action(map(notification));
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, $"Failed to notify subscriber for operation [{type}] with notification [{notification?.ID}]");
            }
        }
    }

    private void NotifySubscribers<TOperationType>(TOperationType type, IRawNotification? notification)
        where TOperationType : Enum
    {
        if (!_subscriptions.TryGetValue(type, out var actions))
        {
            return;
        }

        lock (actions)
        {
            // Iterates a copy because the lock is re-entrant. A callback on this thread may
            // subscribe or unsubscribe the same type, which would otherwise break the enumeration.
            // Other threads changing this list wait until every callback has returned.
            foreach (var action in actions.ToArray())
            {
                action(notification);
            }
        }
    }

    private class Subscription : IDisposable
    {
        public required Action Unsubscribe { get; init; }
        public void Dispose()
        {
            // A second Dispose only repeats a Remove that finds nothing.
            Unsubscribe?.Invoke();
            GC.SuppressFinalize(this);
        }
    }
}
