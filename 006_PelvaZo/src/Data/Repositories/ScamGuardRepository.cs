using PelvaZo.Data.Exceptions;
using PelvaZo.Services.Dto.ScamGuard;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Text.Json;

namespace PelvaZo.Data.Repositories;

public class ScamGuardRepository : IScamGuardRepository
{
    private readonly ILogger _logger;
    private readonly IDbContextFactory<AppDbContext> _dbContextFactory;
    private readonly JsonSerializerOptions _jsonOptions = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        WriteIndented = false
    };

    public ScamGuardRepository(
        ILoggerFactory loggerFactory,
        IDbContextFactory<AppDbContext> dbContextFactory)
    {
        _logger = loggerFactory.CreateLogger<ScamGuardRepository>();
        _dbContextFactory = dbContextFactory;
    }

    /// <summary>
    /// Null or empty ids return false without opening a context.
    /// </summary>
    public bool DeleteChatThread(string threadId)
    {
        if (string.IsNullOrEmpty(threadId))
        {
            return false;
        }

        try
        {
            using var db = _dbContextFactory.CreateDbContext();

            // Find looks the thread up by primary key, so the thread id must be the key of the
            // history table.
            var entry = db.ScamGuardChatThreadHistory.Find(threadId);

            if (entry is null)
            {
                return false;
            }

            db.Remove(entry);
            db.SaveChanges();

            _logger.LogDebug($"Successfully deleted ChatThread {threadId}");

            return true;
        }
        catch (SqliteException e)
        {
            _logger.ErrorDbException(e, $"Failed to delete ChatThread {threadId}");
        }

        // Reached only after a SqliteException has been logged; the delete was not saved.
        return false;
    }

    public bool DeleteAllChatThreads()
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            // RemoveRange enumerates this set, so every thread is loaded and tracked before one
            // delete is issued per row at SaveChanges.
            var chatThreadHistory = db.ScamGuardChatThreadHistory;

            db.RemoveRange(chatThreadHistory);
            db.SaveChanges();

            _logger.LogDebug("Successfully deleted all ChatThreads");
            return true;
        }
        catch (SqliteException e)
        {
            _logger.ErrorDbException(e, "Failed to delete all ChatThreads");
            return false;
        }
    }
}
