/*
 * Keeps aggregated statistical telemetry entries by date. UpdateEntries adds new entries and
 * prunes old ones in one SaveChanges, so both changes take effect together or not at all. Reads
 * return detached copies. Removal takes an optional filter expression that becomes part of the
 * query. Failures are logged and reported as false or an empty list.
 */
using PelvaZo.Data.Exceptions;
using PelvaZo.Services.Dto.Models;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Linq.Expressions;

namespace PelvaZo.Data.Repositories;

public class StatisticalTelemetryAggregateEntryRepository : IStatisticalTelemetryAggregateEntryRepository
{
    private readonly ILogger _logger;
    private readonly IDbContextFactory<AppDbContext> _dbContextFactory;

    public StatisticalTelemetryAggregateEntryRepository(
        ILoggerFactory loggerFactory,
        IDbContextFactory<AppDbContext> dbContextFactory)
    {
        _logger = loggerFactory.CreateLogger<StatisticalTelemetryAggregateEntryRepository>();
        _dbContextFactory = dbContextFactory;
    }

    public bool UpdateEntries(List<StatisticalTelemetryAggregateEntry> entriesToAdd, DateOnly clearBeforeDate)
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            var entries = db.StatisticalTelemetryAggregateEntries;

            db.AddRange(entriesToAdd);
            // Only rows strictly before clearBeforeDate are dropped, so with a cut-off of the
            // 10th, entries of the 9th are removed and entries of the 10th stay. The new entries
            // are only added in memory at this point, so this database query does not match them.
            db.RemoveRange(entries.Where(entry => entry.Date < clearBeforeDate));

            db.SaveChanges();
            return true;
        }
        catch (SqliteException e)
        {
            _logger.ErrorDbException(e, "Failed to read or update StatisticalTelemetryAggregate table");
            return false;
        }
        catch (DbUpdateException e)
        {
            _logger.ErrorDbException(e, "Failed to update add or update StatisticalTelemetryAggregate table");
            return false;
        }
    }

    public IEnumerable<StatisticalTelemetryAggregateEntry> GetStatisticalTelemetryAggregateEntries()
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();
            // The list is built with tracking off before the context is disposed.
            return [.. db.StatisticalTelemetryAggregateEntries.AsNoTracking()];
        }
        catch (SqliteException e)
        {
            _logger.ErrorDbException(e, "Failed to retrieve StatisticalTelemetryAggregate entry");
            return [];
        }
    }

    public bool RemoveAggregateEntries(Expression<Func<StatisticalTelemetryAggregateEntry, bool>>? filter = null)
    {
        try
        {
            using var db = _dbContextFactory.CreateDbContext();

            // A null filter targets the whole table.
            var query = filter != null
                ? db.StatisticalTelemetryAggregateEntries.Where(filter)
                : db.StatisticalTelemetryAggregateEntries;

            // We can safely do a ExecuteDelete on the table because this is a statistical
            // telemetry aggregate table and only contains predefined data from the status API
            // payload. We do not modify this data therefore don't need to concern
            // ourselves with the context's change tracker as always.
            db.ExecuteDelete(query);
            return true;
        }
        catch (SqliteException e)
        {
            _logger.ErrorDbException(e, "Failed to clear StatisticalTelemetrySettings entries");
            return false;
        }
    }
}
