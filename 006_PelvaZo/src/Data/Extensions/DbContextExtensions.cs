using PelvaZo.Data.Services;
using PelvaZo.Services.Interfaces;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Prism.Ioc;

namespace PelvaZo.Data.Extensions;

public static class DbContextExtensions
{
    /// <summary>
    /// The optional optionsBuilder is passed to the factory registration; null leaves configuration
    /// to AppDbContextFactory.
    /// </summary>
    public static void RegisterDbServices(this IContainerRegistry containerRegistry,
        Action<DbContextOptionsBuilder>? optionsBuilder = null)
    {
        // The factory is registered both directly with Prism and through the service collection,
        // both as singletons.
        containerRegistry.RegisterSingleton<IDbContextFactory<AppDbContext>, AppDbContextFactory>();
        containerRegistry.RegisterServices(serviceCollection =>
            serviceCollection.AddDbContextFactory<AppDbContext, AppDbContextFactory>(
                optionsBuilder, ServiceLifetime.Singleton));
        containerRegistry.RegisterSingleton<IDbIntegrityService, DbIntegrityService>();
    }

    /// <summary>
    /// Ensures the sqlite database is created by running EF Core migrations via the container provider.
    /// </summary>
    /// <param name="containerProvider">The container provider to resolve services from.</param>
    public static void EnsureDatabaseCreated(this IContainerProvider containerProvider)
    {
        IDbIntegrityService dbIntegrityService = containerProvider.Resolve<IDbIntegrityService>();
        try
        {
            try
            {
                dbIntegrityService.ApplyMigrations();
            }
            catch (SqliteException e)
            {
                // Error code 26 (SQLITE_NOTADB) is treated as a migration mismatch that warrants
                // recovery.
                bool isMigrationMismatched = e.SqliteErrorCode == 26;
                bool needDbRestored = dbIntegrityService.IsDuplicateTableOrColumn(e)
                    || dbIntegrityService.IsTableOrColumnMissing(e)
                    || dbIntegrityService.IsMalformedSchema(e);

                // Any other SQLite error is rethrown, and then reaches the outer catch below.
                if (!isMigrationMismatched && !needDbRestored)
                {
                    throw;
                }

                // Due to potential mismatched migration states, notify and backup the database then try to create it
                dbIntegrityService.HandleDbException(e);

                // If issue persists after trying to recreate the database, restore the database file to
                // the last known working version
                dbIntegrityService.RestoreDatabase();
            }
        }
        catch (Exception e)
        {
            // Every exception ends here, including ones thrown during recovery, so startup does
            // not fail on a database error.
            dbIntegrityService.HandleDbException(e);
        }
    }
}
