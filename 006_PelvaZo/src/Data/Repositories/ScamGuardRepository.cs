/*
 * Persists chat threads as one JSON text per row, keyed by thread id. A save serializes the whole
 * thread with camel-case names and either inserts a row or overwrites the JSON of the existing
 * one. A read parses the stored text back through the same options, so both directions depend on
 * them matching. Each method opens and disposes its own context, and database or parse failures
 * are logged and reported as null, an empty list or false.
 */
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
    /// <summary>
    /// Used for both writing and reading; rows saved under one naming policy can fail to map their
    /// properties back if the policy is changed, because property matching is case-sensitive by
    /// default.
    /// </summary>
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
    /// Stores the whole thread as JSON under its id, replacing the row of an earlier save.
    /// </summary>
    public bool SaveChatThread(ChatThread chatThread)
    {
        // A null thread, or one with no id, is refused because the id is the row key.
        if (string.IsNullOrEmpty(chatThread?.ThreadId))
        {
            return false;
        }

        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            var json = JsonSerializer.Serialize(chatThread, _jsonOptions);
            // Find looks the row up by primary key, so a second save of the same id changes the
            // tracked row and SaveChanges issues an update instead of an insert.
            var entry = db.ScamGuardChatThreadHistory.Find(chatThread.ThreadId);

            if (entry is null)
            {
                db.Add(new ScamGuardChatThreadHistory { ThreadId = chatThread.ThreadId, ChatThreadJson = json });
            }
            else
            {
                entry.ChatThreadJson = json;
            }

            db.SaveChanges();
            return true;
        }
        catch (Exception e) when (e is SqliteException or DbUpdateException)
        {
            _logger.ErrorDbException(e, $"Failed to save ChatThread {chatThread.ThreadId}");
            return false;
        }
    }

    public ChatThread? GetChatThread(string threadId)
    {
        if (string.IsNullOrEmpty(threadId))
        {
            return null;
        }

        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            var entry = db.ScamGuardChatThreadHistory.Find(threadId);
            // A stored row whose JSON fails to parse comes back as null, just like a missing row.
            return entry is null ? null : Deserialize(entry);
        }
        catch (SqliteException e)
        {
            _logger.ErrorDbException(e, $"Failed to read ChatThread {threadId}");
            return null;
        }
    }

    /// <summary>
    /// A row whose JSON no longer reads as a thread is left out.
    /// </summary>
    public IEnumerable<ChatThread>? GetAllChatThreads()
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            // Loads every row into memory first, then parses each one; the final ToList produces
            // the filtered list before the method returns.
            return db.ScamGuardChatThreadHistory.ToList()
                .Select(Deserialize)
                .Where(chatThread => chatThread != null)
                .ToList();
        }
        catch (SqliteException e)
        {
            _logger.ErrorDbException(e, "Failed to read all ChatThreads");
            return [];
        }
    }

    private ChatThread? Deserialize(ScamGuardChatThreadHistory entry)
    {
        try
        {
            // Only a JsonException is turned into null here; stored text that is the JSON literal
            // null also deserializes to null.
            return JsonSerializer.Deserialize<ChatThread>(entry.ChatThreadJson, _jsonOptions);
        }
        catch (JsonException e)
        {
            _logger.LogWarning(e, $"ChatThread {entry.ThreadId} could not be read");
            return null;
        }
    }

    public bool DeleteChatThread(string threadId)
    {
        if (string.IsNullOrEmpty(threadId))
        {
            return false;
        }

        try
        {
            using var db = _dbContextFactory.CreateDbContext();

            var entry = db.ScamGuardChatThreadHistory.Find(threadId);

            if (entry is null)
            {
                // An unknown id returns false without saving anything.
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

        return false;
    }

    public bool DeleteAllChatThreads()
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            var chatThreadHistory = db.ScamGuardChatThreadHistory;

            // Loads all rows and marks each tracked entity as deleted, so SaveChanges removes
            // every row that was loaded.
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
