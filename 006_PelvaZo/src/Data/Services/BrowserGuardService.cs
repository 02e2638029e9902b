using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace PelvaZo.Data.Services;

/// <summary>
/// Service for managing BrowserGuard data.
/// </summary>
public class BrowserGuardService : IBrowserGuardService
{
    /// <summary>
    /// The MWAC service.
    /// </summary>
    private readonly IMWACService _mwacService;

    /// <summary>
    /// The database context factory
    /// </summary>
    private readonly IDbContextFactory<AppDbContext> _dbContextFactory;

    /// <summary>
    /// Initializes a new instance of the <see cref="BrowserGuardService"/> class.
    /// </summary>
    /// <param name="mwacService">The mwac service.</param>
    /// <param name="dbContextFactory">The db context factory.</param>
    /// <param name="timerService">The timer service.</param>
    public BrowserGuardService(IMWACService mwacService, IDbContextFactory<AppDbContext> dbContextFactory, ITimerService timerService)
    {
        _mwacService = mwacService;
        _dbContextFactory = dbContextFactory;

        // Purge old detection counts once a day.
        timerService.CreateAutoResetTimer(TimeSpan.FromDays(1), () => RemoveDetectionsCount(30));

        _mwacService.BrowserGuardDetectionCountUpdated += OnBrowserGuardDetectionCountUpdated;
    }

    /// <summary>
    /// Gets the number of browser guard detections in the last X days.
    /// </summary>
    /// <param name="days">The X days.</param>
    /// <returns>The summed detection counts.</returns>
    public BrowserGuardDetectionCount GetDetectionsCount(int days)
    {
        using AppDbContext dbContext = _dbContextFactory.CreateDbContext();
        // The threshold is midnight UTC, so whole days are counted: with days = 7 on the 10th,
        // rows from the 3rd onward are summed.
        DateTime threshold = DateTime.UtcNow.Date.AddDays(-days);

        // Rows are filtered in the database and summed in memory. With no matching rows, the
        // result is an empty count.
        return dbContext.BrowserGuardDetections.Where(item => item.TimeStamp >= threshold)
            .AsEnumerable()
            .Aggregate(new BrowserGuardDetectionCount(), (acc, next) => new BrowserGuardDetectionCount
            {
                AdsTrackers = acc.AdsTrackers + next.AdsTrackers,
                Malware = acc.Malware + next.Malware,
                Scams = acc.Scams + next.Scams,
                UserBlocks = acc.UserBlocks + next.UserBlocks
            });
    }

    /// <summary>
    /// Removes the browser guard detections older than X days.
    /// </summary>
    /// <param name="days">The X days.</param>
    /// <returns>The number of removed records.</returns>
    public int RemoveDetectionsCount(int days = 30)
    {
        using AppDbContext dbContext = _dbContextFactory.CreateDbContext();
        // Rows stamped before midnight UTC, days days ago, are deleted; rows at or after that
        // midnight stay.
        DateTime threshold = DateTime.UtcNow.Date.AddDays(-days).Date;

        return dbContext.ExecuteDelete(dbContext.BrowserGuardDetections.Where(x => x.TimeStamp < threshold));
    }

    /// <summary>
    /// Called when [browser guard detection count updated].
    /// </summary>
    /// <param name="item">The item.</param>
    private void OnBrowserGuardDetectionCountUpdated(BrowserGuardDetectionCount item)
    {
        using AppDbContext dbContext = _dbContextFactory.CreateDbContext();
        // Each update is saved as a new row, and GetDetectionsCount adds these rows together.
        dbContext.Add(item);
        dbContext.SaveChanges();
    }
}
