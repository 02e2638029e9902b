/*
 * Keeps a single row of cumulative telemetry timestamps, identified by a fixed Guid.
 * CreateDefaultEntryIfNeeded inserts that row, with every timestamp at DateTime.MinValue, when the
 * table is empty. It should run before GetStatisticalTelemetryCumulativeValues, whose First()
 * throws on an empty table. Update rewrites the row in place, and each method opens and disposes
 * its own context from the factory.
 */
using System;
using System.Linq;
using PelvaZo.Data.Exceptions;
using PelvaZo.Services.Dto.Models;
using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.Sqlite;

namespace PelvaZo.Data.Repositories
{
    public class StatisticalTelemetryCumulativeValuesRepository : IStatisticalTelemetryCumulativeValuesRepository
    {
        private readonly ILogger _logger;
        private readonly IDbContextFactory<AppDbContext> _dbContextFactory;
        public StatisticalTelemetryCumulativeValuesRepository(ILoggerFactory loggerFactory, IDbContextFactory<AppDbContext> dbContextFactory)
        {
            _logger = loggerFactory.CreateLogger<StatisticalTelemetryCumulativeValuesRepository>();
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// A field equal to DateTime.MinValue in newValues means "no change" and keeps the stored
        /// value. For example, if only LastBlockTime is set, the other three columns are written
        /// back with their own values. ExecuteUpdate sends one database statement, so no entity is
        /// loaded or tracked.
        /// </summary>
        public bool Update(StatisticalTelemetryCumulativeValues newValues)
        {
            try
            {
                using (var db = _dbContextFactory.CreateDbContext())
                {
                    db.StatisticalTelemetryCumulativeValues
                        .Where(entry => entry.ID == new Guid("9b0ef21b-dba6-4279-a462-0390c36dc226"))
                        .ExecuteUpdate(values =>
                        {
                            values
                                .SetProperty(v => v.LastManualScanTime, v => newValues.LastManualScanTime != DateTime.MinValue ? newValues.LastManualScanTime : v.LastManualScanTime)
                                .SetProperty(v => v.LastScanDetectionTime, v => newValues.LastScanDetectionTime != DateTime.MinValue ? newValues.LastScanDetectionTime : v.LastScanDetectionTime)
                                .SetProperty(v => v.LastScheduleScanTime, v => newValues.LastScheduleScanTime != DateTime.MinValue ? newValues.LastScheduleScanTime : v.LastScheduleScanTime)
                                .SetProperty(v => v.LastBlockTime, v => newValues.LastBlockTime != DateTime.MinValue ? newValues.LastBlockTime : v.LastBlockTime);
                            return;
                        });
                    // The affected-row count is not checked, so true only means no
                    // DbUpdateException was thrown, even when no row has the fixed ID.
                    return true;
                }
            }
            catch (DbUpdateException ex)
            {
                _logger.ErrorDbException(ex, "Failed to update StatisticalTelemetryCumulativeValues entry");
                return false;
            }
        }

        public StatisticalTelemetryCumulativeValues? GetStatisticalTelemetryCumulativeValues()
        {
            try
            {
                using (var db = _dbContextFactory.CreateDbContext())
                {
                    // Takes the first row without filtering by ID. On an empty table First()
                    // throws InvalidOperationException, which the handler below does not catch.
                    return db.StatisticalTelemetryCumulativeValues.First();
                }
            }
            catch (SqliteException ex)
            {
                _logger.ErrorDbException(ex, $"Failed to retrieve StatisticalTelemetryCumulativeValues entry");
                // Rethrows after logging, so callers get the database error rather than a null
                // result.
                throw;
            }
        }

        public bool CreateDefaultEntryIfNeeded()
        {
            try
            {
                using (var db = _dbContextFactory.CreateDbContext())
                {
                    // Inserts only when the table has no rows at all, so repeated calls leave an
                    // existing row alone and still return true.
                    if (!db.StatisticalTelemetryCumulativeValues.Any())
                    {
                        var newDefaultEntry = new StatisticalTelemetryCumulativeValues()
                        {
                            ID = new Guid("9b0ef21b-dba6-4279-a462-0390c36dc226"),
                            LastManualScanTime = DateTime.MinValue.ToUniversalTime(),
                            LastScanDetectionTime = DateTime.MinValue.ToUniversalTime(),
                            LastScheduleScanTime = DateTime.MinValue.ToUniversalTime(),
                            LastBlockTime = DateTime.MinValue.ToUniversalTime(),
                        };
                        db.StatisticalTelemetryCumulativeValues.Add(newDefaultEntry);
                        db.SaveChanges();
                    }
                    return true;
                }
            }
            catch (SqliteException ex)
            {
                _logger.ErrorDbException(ex, "Failed to create default StatisticalTelemetryCumulativeValues entry");
                return false;
            }
        }
    }
}
