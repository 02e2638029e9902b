using System;
using System.IO;
using System.Security;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging;
using PelvaZo.Data.Exceptions;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Data.Services;

/// <summary>
/// Keeps the database file usable: migrates it and keeps a copy of the last working version, sets
/// an unusable file aside and creates it again, and puts the copy back when that fails too.
/// </summary>
public class DbIntegrityService : IDbIntegrityService
{
    private const int SQLITE_ERROR = 1;
    private const int SQLITE_CORRUPT = 11;
    private const int SQLITE_NOTADB = 26;

    private readonly ILogger _logger;
    private readonly Func<int, SecureString> _generator;
    private readonly object _lock = new();
    private volatile bool _restoreRequired;

    public DbIntegrityService(ILoggerFactory loggerFactory, Func<int, SecureString> generator)
    {
        _logger = loggerFactory.CreateLogger<DbIntegrityService>();
        _generator = generator;
    }

    private static string DbFile => Path.Combine(AppDbContextFactory.DbPath, AppDbContextFactory.DbFileName);
    private static string BackupFile => DbFile + ".bak";
    private static string BrokenFile => DbFile + ".broken";

    /// <summary>
    /// A SqliteException is passed on to the caller, which decides whether to recover.
    /// </summary>
    public bool ApplyMigrations()
    {
        lock (_lock)
        {
            using (var context = CreateContext())
            {
                context.ApplyPendingMigrations();
            }

            SqliteConnection.ClearAllPools();
            File.Copy(DbFile, BackupFile, true);
            return true;
        }
    }

    /// <summary>
    /// Does nothing unless creating the file again has failed; then the last working copy
    /// replaces it.
    /// </summary>
    public bool RestoreDatabase()
    {
        if (!_restoreRequired)
        {
            return true;
        }

        lock (_lock)
        {
            if (!_restoreRequired)
            {
                return true;
            }

            if (!File.Exists(BackupFile))
            {
                _logger.LogWarning("No working copy of the database to restore");
                return false;
            }

            SqliteConnection.ClearAllPools();
            File.Copy(BackupFile, DbFile, true);
            _restoreRequired = false;
            _logger.LogInformation("The database was restored from its last working copy");
            return true;
        }
    }

    /// <summary>
    /// Handles only a file that is not a database, is corrupt, or whose schema does not match the
    /// migrations; other exceptions are left to the caller.
    /// </summary>
    public bool HandleDbException(Exception exception)
    {
        var sqliteException = FindSqliteException(exception);
        if (sqliteException is null)
        {
            return false;
        }

        bool unusable = sqliteException.SqliteErrorCode is SQLITE_NOTADB or SQLITE_CORRUPT
                        || IsMalformedSchema(exception)
                        || IsTableOrColumnMissing(exception)
                        || IsDuplicateTableOrColumn(exception);
        if (!unusable)
        {
            return false;
        }

        _logger.ErrorDbException(exception, "The database is unusable; it is set aside and created again");
        lock (_lock)
        {
            try
            {
                SqliteConnection.ClearAllPools();
                if (File.Exists(DbFile))
                {
                    File.Move(DbFile, BrokenFile, true);
                }

                using (var context = CreateContext())
                {
                    context.ApplyMigrations();
                }

                _restoreRequired = false;
                return true;
            }
            catch (Exception e)
            {
                _logger.ErrorDbException(e, "Failed to create the database again");
                _restoreRequired = true;
                return false;
            }
        }
    }

    /// <summary>
    /// The save is worth one more try only after an unusable file was replaced.
    /// </summary>
    public bool HandleSaveChangesException(Exception exception) => HandleDbException(exception);

    public bool IsTableOrColumnMissing(Exception exception) =>
        HasSqliteError(exception, SQLITE_ERROR, "no such table", "no such column", "has no column named");

    public bool IsDuplicateTableOrColumn(Exception exception) =>
        HasSqliteError(exception, SQLITE_ERROR, "already exists", "duplicate column name");

    public bool IsMalformedSchema(Exception exception) =>
        HasSqliteError(exception, SQLITE_CORRUPT, "malformed");

    private AppDbContext CreateContext() =>
        new(AppDbContextFactory.CreateDbContextOptionsBuilder(false, _generator.Invoke(1)).Options);

    private static bool HasSqliteError(Exception exception, int errorCode, params string[] messageParts)
    {
        var sqliteException = FindSqliteException(exception);
        if (sqliteException?.SqliteErrorCode != errorCode)
        {
            return false;
        }

        foreach (var part in messageParts)
        {
            if (sqliteException.Message.Contains(part, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        return false;
    }

    private static SqliteException FindSqliteException(Exception exception)
    {
        for (var e = exception; e is not null; e = e.InnerException)
        {
            if (e is SqliteException sqliteException)
            {
                return sqliteException;
            }
        }

        return null;
    }
}
