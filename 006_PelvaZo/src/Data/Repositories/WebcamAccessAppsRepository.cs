/*
 * Records applications that used the webcam, and each time they did so, in two linked tables: one
 * for apps and one for access events that point to an app by its id. Callers add an app, log
 * events against its id, and can change its alert flag or remove it. Each method opens and
 * disposes its own context, and database errors are logged and returned as null, an empty list or
 * false.
 */
using PelvaZo.Core.Models;
using PelvaZo.Core.Repositories;
using PelvaZo.Data.Exceptions;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;

namespace PelvaZo.Data.Repositories;

public class WebcamAccessAppsRepository : IWebcamAccessAppsRepository
{
    private readonly ILogger _logger;
    private readonly IDbContextFactory<AppDbContext> _dbContextFactory;

    public WebcamAccessAppsRepository(ILoggerFactory loggerFactory, IDbContextFactory<AppDbContext> dbContextFactory)
    {
        _logger = loggerFactory.CreateLogger<WebcamAccessAppsRepository>();
        _dbContextFactory = dbContextFactory;
    }

    public IReadOnlyList<WebcamAccessApp> GetAllWithLastAccess()
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            // Computes each app's latest event time inside the query. The cast to nullable makes
            // Max return null for an app with no events, which then falls back to
            // DateTime.MinValue, so such apps sort last in the descending order.
            return [.. db.WebcamAccessApps.AsNoTracking().Select(a =>
            new WebcamAccessApp
            {
                Id = a.Id,
                App = a.App,
                InstallLocation = a.InstallLocation,
                Alert = a.Alert,
                LastAccess = a.AccessEvents.Max(e => (DateTime?)e.Timestamp) ?? DateTime.MinValue
            }).OrderByDescending(a => a.LastAccess)];
        }
        catch (SqliteException e)
        {
            _logger.ErrorDbException(e, "Failed to retrieve webcam access apps.");
            return Array.Empty<WebcamAccessApp>();
        }
    }

    public WebcamAccessApp? GetByInstallLocation(string installLocation)
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            // This read is tracked and returns the first matching app, or null when no app has
            // that location.
            return db.WebcamAccessApps.FirstOrDefault(x => x.InstallLocation == installLocation);
        }
        catch (SqliteException e)
        {
            _logger.ErrorDbException(e, "Failed to retrieve webcam access app.");
            return null;
        }
    }

    public bool Add(WebcamAccessApp webcamAccessApp)
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            db.WebcamAccessApps.Add(webcamAccessApp);
            db.SaveChanges();
            return true;
        }
        catch (DbUpdateException e)
        {
            _logger.ErrorDbException(e, "Failed to store webcam access app entry.");
            return false;
        }
    }

    public bool AddEvent(int appId, DateTime timestamp)
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            // The event is stored against the app's id alone, without loading the app.
            var webcamAccessAppEvent = new WebcamAccessEvent
            {
                WebcamAccessAppId = appId,
                Timestamp = timestamp
            };
            db.WebcamAccessAppEvents.Add(webcamAccessAppEvent);
            db.SaveChanges();
            return true;
        }
        catch (DbUpdateException e)
        {
            _logger.ErrorDbException(e, "Failed to store webcam access event.");
            return false;
        }
    }

    public bool UpdateAlert(int appId, bool alert)
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            // Updates the flag in the database without loading the row; false means either no app
            // has that id or the update failed.
            return db.WebcamAccessApps.Where(x => x.Id == appId).ExecuteUpdate(setters =>
            {
                setters.SetProperty(x => x.Alert, alert);
            }) > 0;
        }
        catch (SqliteException e)
        {
            _logger.ErrorDbException(e, "Failed to update webcam access alert.");
            return false;
        }
    }

    public IReadOnlyList<DateTime> GetAppAccessTimes(int appId)
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            // Returns the given app's timestamps newest first; an id with no events gives an empty
            // list.
            return [.. db.WebcamAccessAppEvents.AsNoTracking()
                .Where(x => x.WebcamAccessAppId == appId)
                .OrderByDescending(x => x.Timestamp)
                .Select(x => x.Timestamp)];
        }
        catch (SqliteException e)
        {
            _logger.ErrorDbException(e, "Failed to retrieve webcam access timestamp entries.");
            return Array.Empty<DateTime>();
        }
    }

    public bool Remove(int appId)
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            // The result tells whether a row with that id existed and was deleted.
            return db.WebcamAccessApps.Where(x => x.Id == appId).ExecuteDelete() > 0;
        }
        catch (SqliteException e)
        {
            _logger.ErrorDbException(e, "Failed to remove webcam access app entry.");
            return false;
        }
    }
}
