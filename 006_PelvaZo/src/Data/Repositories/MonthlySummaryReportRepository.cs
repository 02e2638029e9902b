/*
 * Reads, adds and prunes monthly summary reports keyed by year and month, each call on its own
 * short-lived EF Core context. Caught errors are logged and surfaced as null or false.
 */
using PelvaZo.Data.Exceptions;
using PelvaZo.Services.Dto.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Data.Sqlite;

namespace PelvaZo.Data.Repositories;

public class MonthlySummaryReportRepository(
    ILoggerFactory loggerFactory,
    IDbContextFactory<AppDbContext> dbContextFactory)
    : IMonthlySummaryReportRepository
{
    private readonly ILogger _logger = loggerFactory.CreateLogger<MonthlySummaryReportRepository>();

    public MonthlySummaryReport? GetReport(int year, int month)
    {
        try
        {
            using var context = dbContextFactory.CreateDbContext();
            // AsNoTracking suits a read whose context is disposed on return. Null means either
            // that no report exists for that month or that the query failed.
            return context.MonthlySummaryReports
                .AsNoTracking()
                .FirstOrDefault(r => r.Year == year && r.Month == month);

        }
        catch (SqliteException dbEx)
        {
            _logger.ErrorDbException(dbEx, "Failed to retrieve MonthlySummaryReport entry");
            return null;
        }
    }

    public bool SaveReport(MonthlySummaryReport report)
    {
        try
        {
            using var context = dbContextFactory.CreateDbContext();
            context.MonthlySummaryReports.Add(report);
            context.SaveChanges();

            return true;
        }
        catch (DbUpdateException dbUpdateException)
        {
            _logger.ErrorDbException(dbUpdateException, "Failed to store MonthlySummaryReport entry");
            return false;
        }
    }

    public bool RemoveReportsOlderThan(int currentYear, int currentMonth, int maxRetainedMonths)
    {
        try
        {
            // The cutoff month is the oldest one kept. With currentMonth 3 of year Y and
            // maxRetainedMonths 12, it moves back 11 months to month 4 of year Y-1, so twelve
            // months including the current one survive. A maxRetainedMonths of 0 puts the cutoff
            // one month ahead and removes the current month too. A month outside 1 to 12 makes the
            // DateTime constructor throw ArgumentOutOfRangeException, which this catch does not
            // handle.
            var cutoff = new DateTime(currentYear, currentMonth, 1)
                .AddMonths(-maxRetainedMonths + 1);

            var cutoffYear = cutoff.Year;
            var cutoffMonth = cutoff.Month;

            using var context = dbContextFactory.CreateDbContext();
            var reportsToRemove = context.MonthlySummaryReports
                .Where(r => r.Year < cutoffYear ||
                     (r.Year == cutoffYear && r.Month < cutoffMonth));

            // RemoveRange loads the matching reports into the context, and SaveChanges then
            // deletes them. An empty match is a successful no-op.
            context.MonthlySummaryReports.RemoveRange(reportsToRemove);
            context.SaveChanges();

            return true;
        }
        catch (DbUpdateException dbUpdateException)
        {
            _logger.ErrorDbException(dbUpdateException, "Failed to remove old MonthlySummaryReport entries");
            return false;
        }
    }
}
