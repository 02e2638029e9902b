/*
 * Writes amplitude events, reads them back in pages, and deletes them by filter, using a fresh EF
 * Core context from the injected factory for each call. Reading is lazy: GetAllPaged is an
 * iterator, so its context opens on the first MoveNext and stays open until enumeration ends or is
 * abandoned. Caught database errors are logged and turned into false or an unsuccessful page.
 */
using PelvaZo.Data.Exceptions;
using PelvaZo.Services.Dto.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Data.Sqlite;
using System.Linq.Expressions;

namespace PelvaZo.Data.Repositories;

public class AmplitudeRepository(
    ILoggerFactory loggerFactory,
    IDbContextFactory<AppDbContext> dbContextFactory)
    : IAmplitudeRepository
{
    private readonly ILogger<AmplitudeRepository> _logger = loggerFactory.CreateLogger<AmplitudeRepository>();

    public bool Add(AmplitudeEvent amplitudeEvent)
    {
        try
        {
            using var context = dbContextFactory.CreateDbContext();
            context.Add(amplitudeEvent);
            context.SaveChanges();
            return true;
        }
        catch (DbUpdateException dbUpdateException)
        {
            _logger.ErrorDbException(dbUpdateException, "Failed to add amplitude event");
            return false;
        }
    }

    /// <summary>
    /// Each page is fetched with Skip and Take on the same filtered query. Paging stops after a
    /// short or empty page, or after the first failed read.
    /// </summary>
    public IEnumerable<PagedResult<AmplitudeEvent>> GetAllPaged(int pageSize, Expression<Func<AmplitudeEvent, bool>>? filter = null)
    {
        using var context = dbContextFactory.CreateDbContext();
        var set = filter == null ? context.AmplitudeEvents : context.AmplitudeEvents.Where(filter);

        // azEventsPage holds a row offset, not a page number: it grows by each page's row count.
        var countExpected = true;
        var azEventsPage = 0;
        while (countExpected)
        {
            var result = new List<AmplitudeEvent>();
            var readSuccessful = false;
            try
            {
                // With pageSize 100 and 250 matching rows, the reads return 100, 100 and 50 rows,
                // and the 50 ends the loop. With exactly 200 rows, a third, empty read is needed
                // to stop, and it yields nothing. A pageSize of 0 yields nothing at all.
                result = set.Skip(azEventsPage).Take(pageSize).ToList();
                readSuccessful = true;
                azEventsPage += result.Count;
            }
            catch (SqliteException dbEx)
            {
                _logger.ErrorDbException(dbEx, "Failed to retrieve amplitude paged result");
            }
            if (!readSuccessful)
            {
                // A failed read yields one unsuccessful page with an empty list, then ends the
                // sequence.
                yield return new PagedResult<AmplitudeEvent> { Success = false, Result = result };
                break;
            }
            if (result.Count > 0)
            {
                yield return new PagedResult<AmplitudeEvent> { Success = true, Result = result };
            }
            if (result.Count == 0 || result.Count < pageSize)
            {
                countExpected = false;
            }
        }
    }

    public bool RemoveAll(Expression<Func<AmplitudeEvent, bool>> filter)
    {
        try
        {
            using var context = dbContextFactory.CreateDbContext();
            var set = (filter == null) ? context.AmplitudeEvents : context.AmplitudeEvents.Where(filter);
            context.ExecuteDelete(set);
            return true;
        }
        catch (SqliteException dbEx)
        {
            _logger.ErrorDbException(dbEx, "Failed to remove amplitude events");
            return false;
        }
    }
}
