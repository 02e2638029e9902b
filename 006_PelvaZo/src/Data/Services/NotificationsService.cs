/*
 * Stores and queries notifications and the single notification-center record in the database
 * through short-lived contexts, one created from the factory per call and disposed on return.
 * Writes either go through tracked entities and SaveChanges or, for the bulk mark-all-read and
 * delete-all paths, run one set-based statement without loading rows. Existence checks filter by
 * notification type and by whole day, by whole-day range or by exact instant range. The only state
 * kept between calls is the cached viewed flag, which is loaded on first read and written through
 * whenever it changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace PelvaZo.Data.Services;

public class NotificationsService : INotificationsService
{
    private readonly IDbContextFactory<AppDbContext> _dbContextFactory;
    /// <summary>
    /// Null until first read or set; afterwards mirrors the stored flag so repeated reads skip the
    /// database.
    /// </summary>
    private bool? _areNotificationsViewed;

    public NotificationsService(IDbContextFactory<AppDbContext> dbContextFactory)
    {
        _dbContextFactory = dbContextFactory;
    }

    public void Add(IRawNotification rawNotification)
    {
        using var dbContext = _dbContextFactory.CreateDbContext();
        dbContext.Add(rawNotification);
        dbContext.SaveChanges();
    }

    public IRawNotification? MarkAsRead(string id)
    {
        using var dbContext = _dbContextFactory.CreateDbContext();
        // Find looks up by primary key and returns null when no row matches.
        var existing = dbContext.Notifications.Find(id);
        if (existing is null)
            return null;

        existing.IsRead = true;
        dbContext.SaveChanges();

        return existing;
    }

    public void MarkAllAsRead()
    {
        using var dbContext = _dbContextFactory.CreateDbContext();
        ExecuteMarkAllAsReadOperation(dbContext);
    }

    /// <summary>
    /// Split out from MarkAllAsRead and virtual so the bulk update can be overridden; ExecuteUpdate
    /// issues one UPDATE in the database, bypassing change tracking and SaveChanges.
    /// </summary>
    internal virtual void ExecuteMarkAllAsReadOperation(AppDbContext dbContext)
    {
        dbContext.Notifications.ExecuteUpdate(x => x.SetProperty(p => p.IsRead, true));
    }


    public IRawNotification? Remove(string id)
    {
        using var dbContext = _dbContextFactory.CreateDbContext();
        var existing = dbContext.Notifications.Find(id);

        // Here existing is null, so callers get null for an unknown id.
        if (existing is null)
            return existing;

        dbContext.Remove(existing);
        dbContext.SaveChanges();

        return existing;
    }
    
    public void RemoveAll()
    {
        using var dbContext = _dbContextFactory.CreateDbContext();
        // Deletes every notification row in one statement, without loading entities.
        dbContext.Notifications.ExecuteDelete();
    }

    public bool AnyNotificationsToday(NotificationType type)
    {
        // "Today" is the current UTC calendar date; a notification counts when its timestamp's
        // date part equals it.
        var today = DateTime.UtcNow.Date;
        using var dbContext = _dbContextFactory.CreateDbContext();
        return dbContext.Notifications.Any(n => n.NotificationType == type && n.TimeStamp.Date == today);
    }
    public bool AnyNotificationsBetweenDays(NotificationType type, DateTime startDay, DateTime endDay)
    {
        using var dbContext = _dbContextFactory.CreateDbContext();

        // Enumerates rows and tests each in memory, returning on the first match. Only the
        // timestamp's date part is compared, so a notification late in the day on endDay still
        // passes, while startDay is used exactly as passed in.
        foreach (var notification in dbContext.Notifications)
        {
            if (notification.NotificationType == type)
            {
                if (notification.TimeStamp.Date >= startDay)
                {
                    if (notification.TimeStamp.Date <= endDay)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    public bool AnyNotificationsInRange(NotificationType type, DateTime start, DateTime end)
    {
        using var dbContext = _dbContextFactory.CreateDbContext();

        // Both bounds are inclusive and compared against the full timestamp, not just its date.
        return dbContext.Notifications.Any(x => x.NotificationType == type && x.TimeStamp >= start && x.TimeStamp <= end);
    }

    public IEnumerable<IRawNotification> GetRawNotifications(Expression<Func<IRawNotification, bool>>? filter = null)
    {
        using var dbContext = _dbContextFactory.CreateDbContext();
        if (filter is not null)
            return dbContext.Notifications.Where(filter).AsNoTracking().ToList();
        
        return dbContext.Notifications.AsNoTracking().ToList();
    }

    /// <summary>
    /// Returns the most recent notification of the specified type.
    /// </summary>
    public IRawNotification? GetLatestNotification(NotificationType type)
    {
        using var dbContext = _dbContextFactory.CreateDbContext();

        // Ordering comes before the type test, so the first match is the newest of that type; null
        // when the type has none.
        return dbContext.Notifications
            .OrderByDescending(n => n.TimeStamp)
            .FirstOrDefault(n => n.NotificationType == type);
    }

    /// <summary>
    /// Finds a notification by its unique ID. If none is found, returns null.
    /// </summary>
    public IRawNotification? FindById(string id)
    {
        // Null or empty ids return null without opening a context.
        if (string.IsNullOrEmpty(id))
            return null;

        using var dbContext = _dbContextFactory.CreateDbContext();
        return dbContext.Notifications.Find(id);
    }

    public bool AreNotificationsViewed
    {
        get
        {
            // On first access the flag is loaded from the center record, which is created if
            // missing.
            _areNotificationsViewed ??= GetNotificationCenterData().AreNotificationsViewed;

            return _areNotificationsViewed!.Value;
        }
        set
        {
            // Skips the write when the value equals the cache; with an empty cache any value is
            // written.
            if (value == _areNotificationsViewed)
                return;

            _areNotificationsViewed = value;
            UpdateNotificationCenterData(value);
        }
    }

    private NotificationCenterData GetNotificationCenterData()
    {
        using var dbContext = _dbContextFactory.CreateDbContext();
        // The first NotificationCenterData row is treated as the only one; if none exists, a
        // default one is inserted and returned.
        var notificationCenterdata = dbContext.NotificationCenterData.FirstOrDefault();
        if (notificationCenterdata == null)
        {
            notificationCenterdata = new NotificationCenterData();
            dbContext.Add(notificationCenterdata);
            dbContext.SaveChanges();
        }

        return notificationCenterdata;
    }

    /// <summary>
    /// Upserts the same single record that GetNotificationCenterData reads, so both agree on which
    /// row holds the flag.
    /// </summary>
    public void UpdateNotificationCenterData(bool areNotificationsViewed)
    {
        using var dbContext = _dbContextFactory.CreateDbContext();
        var notificationCenterdata = dbContext.NotificationCenterData.FirstOrDefault();
        if (notificationCenterdata == null)
        {
            notificationCenterdata = new NotificationCenterData
            {
                AreNotificationsViewed = areNotificationsViewed,
            };

            dbContext.Add(notificationCenterdata);
        }
        else
        {
            notificationCenterdata.AreNotificationsViewed = areNotificationsViewed;
        }

        dbContext.SaveChanges();
    }

}
