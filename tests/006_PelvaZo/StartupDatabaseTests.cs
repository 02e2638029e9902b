/*
 * Registers the database services and a pass phrase generator on a bare DryIoc container, the way
 * the start does, and lets EnsureDatabaseCreated bring the file up to date. It then writes a row
 * through one context and reads it back through a second one. After clearing the connection pools,
 * it checks that the file on disk does not begin with the plain SQLite header and that opening it
 * with another password fails.
 */
using System.Security;
using System.Text;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core.Models;
using PelvaZo.Data;
using PelvaZo.Data.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Data;
using Prism.DryIoc;
using Prism.Ioc;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The start registers the database services and the pass phrase generator, and brings the file up
/// to date before the services that read it are made (App.RegisterTypes and ResolveStartupServices).
/// </summary>
[Collection("Database")]
public class StartupDatabaseTests
{
    /// <summary>
    /// The shared fixture empties the database folder before each test.
    /// </summary>
    public StartupDatabaseTests(DatabaseFolder folder) => folder.Reset();

    [Fact]
    public void TheStartOpensTheEncryptedFileWithThePassPhraseMbCutDerivesFromTheMachineId()
    {
        var container = new DryIocContainerExtension();
        container.RegisterInstance<ILoggerFactory>(NullLoggerFactory.Instance);
        container.RegisterDbServices();
        // As App.RegisterTypes registers the generator, and MbCutService as IMbCutService.
        container.RegisterSingleton<Func<int, SecureString>>(provider =>
        {
            var mbCutService = provider.Resolve<IMbCutService>();
            // Builds the secure string from at most count pieces. Only the machine id is offered,
            // so a count of 0 gives an empty list and any count of 1 or more gives just the
            // machine id.
            return count => mbCutService.GenerateSecureString(new[] { mbCutService.GetMachineID() }.Take(count).ToList());
        });
        container.RegisterSingleton<IMbCutService, MbCutService>();

        // Runs after both registrations, as it opens the encrypted file.
        container.EnsureDatabaseCreated();

        var factory = container.Resolve<IDbContextFactory<AppDbContext>>();
        using (var context = factory.CreateDbContext())
        {
            Assert.Empty(context.Database.GetPendingMigrations());
            context.WebcamAccessApps.Add(new WebcamAccessApp { App = "camera.exe", InstallLocation = "/opt/camera" });
            context.SaveChanges();
        }

        // A separate context reads the value back, so the row was really saved and was not just
        // tracked.
        using (var context = factory.CreateDbContext())
        {
            Assert.Equal("/opt/camera", context.WebcamAccessApps.Single(a => a.App == "camera.exe").InstallLocation);
        }

        // Pooled connections keep the file open. Clearing them lets the raw read below see the
        // file as written.
        SqliteConnection.ClearAllPools();
        var header = new byte[16];
        using (var file = File.OpenRead(DatabaseFolder.DbFile))
        {
            file.ReadExactly(header);
        }

        // A plain SQLite file begins with these 16 bytes, so any other header shows that the
        // content is encrypted.
        Assert.NotEqual("SQLite format 3\0", Encoding.ASCII.GetString(header));
        var error = Assert.Throws<SqliteException>(() =>
        {
            using var connection = DatabaseTests.Open("another password");
            DatabaseTests.Scalar(connection, "SELECT COUNT(*) FROM sqlite_master");
        });
        // 26 is SQLite's SQLITE_NOTADB: with the wrong key, the file does not read as a database.
        Assert.Equal(26, error.SqliteErrorCode);
    }
}
