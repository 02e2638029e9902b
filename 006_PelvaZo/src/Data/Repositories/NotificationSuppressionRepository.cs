/*
 * Stores and reads the applications whose notifications are suppressed. Each call creates its own
 * context from the injected factory and disposes it before returning, so no tracked state carries
 * over between calls. Database failures are logged and returned as an empty list or false instead
 * of being thrown, but each method catches only the exception type named in its catch clause.
 */
using PelvaZo.Data.Exceptions;
using PelvaZo.Services.Dto;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Data.Repositories;

public class NotificationSuppressionRepository : INotificationSuppressionRepository
{
    private readonly ILogger _logger;
    private readonly IDbContextFactory<AppDbContext> _dbContextFactory;

    public NotificationSuppressionRepository(
        ILoggerFactory loggerFactory,
        IDbContextFactory<AppDbContext> dbContextFactory)
    {
        _logger = loggerFactory.CreateLogger<NotificationSuppressionRepository>();
        _dbContextFactory = dbContextFactory;
    }

    public IReadOnlyList<NotificationSuppressionApp> GetAll()
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            // Projects rows into new objects with change tracking off, so callers get detached
            // copies; the list is built before the context is disposed.
            return [.. db.NotificationSuppressionApps
                .AsNoTracking()
                .Select(a => new NotificationSuppressionApp
                {
                    Id = a.Id,
                    Application = a.Application,
                    Location = a.Location,
                    NotificationType = a.NotificationType,
                })
                .OrderByDescending(a => a.Application)];
        }
        catch (SqliteException e)
        {
            _logger.ErrorDbException(e, "Failed to retrieve notification suppressions apps.");
            return Array.Empty<NotificationSuppressionApp>();
        }
    }

    public bool Add(NotificationSuppressionApp notificationSuppressionApp)
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            db.NotificationSuppressionApps.Add(notificationSuppressionApp);
            // Only DbUpdateException is caught here; any other exception from adding or saving
            // reaches the caller.
            db.SaveChanges();
            return true;
        }
        catch (DbUpdateException e)
        {
            _logger.ErrorDbException(e, "Failed to store notification suppression app.");
            return false;
        }
    }

    public bool Remove(int id)
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            // Deletes directly in the database without loading the row, and the count of deleted
            // rows gives the result, so an unknown id returns false.
            return db.NotificationSuppressionApps.Where(x => x.Id == id).ExecuteDelete() > 0;
        }
        catch (SqliteException e)
        {
            _logger.ErrorDbException(e, "Failed to remove notification suppression app entry.");
            return false;
        }
    }

    public bool RemoveAll()
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            // Returns false both on an error and when the table was already empty, since no rows
            // were deleted in either case.
            return db.NotificationSuppressionApps.ExecuteDelete() > 0;
        }
        catch (SqliteException e)
        {
            _logger.ErrorDbException(e, "Failed to remove all notification suppression app entries.");
            return false;
        }
    }
}
