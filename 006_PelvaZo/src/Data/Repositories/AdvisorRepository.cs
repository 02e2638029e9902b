/*
 * Stores, lists and deletes advisor history rows. Each call creates and disposes its own EF Core
 * context from the injected factory, so no change tracking or connection state carries over
 * between calls. Database errors are logged and returned as false or an empty list instead of
 * being thrown, though each method catches only one exception type.
 */
using PelvaZo.Data.Exceptions;
using PelvaZo.Services.Dto.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Linq.Expressions;
using Microsoft.Data.Sqlite;

namespace PelvaZo.Data.Repositories;

public class AdvisorRepository(
    ILoggerFactory loggerFactory, 
    IDbContextFactory<AppDbContext> dbContextFactory) : IAdvisorRepository
    {
        private readonly ILogger _logger = loggerFactory.CreateLogger<AdvisorRepository>();

        /// <summary>
        /// Returns true once SaveChanges has written the entry; a DbUpdateException is logged and
        /// reported as false.
        /// </summary>
        public bool Add(AdvisorHistory advisorHistoryEntry)
        {
            try
            {
                using var context = dbContextFactory.CreateDbContext();
                context.Add(advisorHistoryEntry);
                context.SaveChanges();
                return true;
            }
            catch (DbUpdateException dbUpdateException)
            {
                _logger.ErrorDbException(dbUpdateException, "Failed to store Advisor History entry");
                return false;
            }
        }

        public IEnumerable<AdvisorHistory> GetAdvisorHistory(Expression<Func<AdvisorHistory, bool>>? filter = null)
        {
            using var context = dbContextFactory.CreateDbContext();
            // A null filter reads every row; otherwise the expression is translated into the
            // query's WHERE clause.
            var set = filter == null ? context.AdvisorHistory : context.AdvisorHistory.Where(filter);
            try
            {
                // ToList runs the query inside the try while the context is still open. Callers
                // get an empty list both on failure and when nothing matches.
                return set.ToList();
            }
            catch (SqliteException dbEx)
            {
                _logger.ErrorDbException(dbEx, "Failed to retrieve Advisor History entries");
                return [];
            }
        }
        
        public bool RemoveAll(Expression<Func<AdvisorHistory, bool>> filter)
        {
            try
            {
                using var context = dbContextFactory.CreateDbContext();
                // A null filter selects the whole table for deletion.
                var set = (filter == null) ? context.AdvisorHistory : context.AdvisorHistory.Where(filter);
                context.ExecuteDelete(set);
                return true;
            }
            catch (SqliteException dbEx)
            {
                _logger.ErrorDbException(dbEx, "Failed to remove Advisor History entries");
                return false;
            }
        }
    }
