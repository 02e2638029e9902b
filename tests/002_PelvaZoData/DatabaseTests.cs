/*
 * Runs the data layer against a real encrypted SQLite file in a throwaway folder. Every test in
 * the Database collection shares one DatabaseFolder, which redirects the data folder. Each test's
 * constructor deletes the database folder and applies migrations again, so every test starts from
 * a freshly migrated file keyed with the same passphrase. Helpers open that file directly, past
 * the app's context, to check its schema, its encryption and its raw stored JSON, or to damage it.
 * The tests check that saved records read back whole, and that a failed save is retried for a
 * missing table, not for a constraint, and at most once.
 */
using System.Security;
using System.Text;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Data;
using PelvaZo.Data.Repositories;
using PelvaZo.Data.Services;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Enums.FileShredder;
using PelvaZo.Services.Interfaces;
using Xunit;

namespace PelvaZo.Tests.Data;

/// <summary>
/// Points local app data, where the program keeps data.db, at a temporary folder (XDG_DATA_HOME on
/// Linux) for the database tests, which run one at a time; nothing outside it is touched.
/// </summary>
public sealed class DatabaseFolder : IDisposable
{
    /// <summary>
    /// A fresh GUID in the "N" format (32 hex digits, no hyphens) gives each run its own folder, so
    /// leftovers from an earlier run are never reused.
    /// </summary>
    private readonly string _root = Path.Combine(Path.GetTempPath(), "pelvazo-data-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Kept so Dispose can put the variable back; if it was unset this is null, and setting null
    /// again removes the variable.
    /// </summary>
    private readonly string _previous = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

    public DatabaseFolder()
    {
        Directory.CreateDirectory(_root);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _root);
        // DbPath has to follow the variable when it is read, or this fails. If the data folder
        // does not come from XDG_DATA_HOME on this platform, the fixture stops here rather than
        // letting Reset delete a real data folder.
        Assert.StartsWith(_root, AppDbContextFactory.DbPath);
    }

    public static string DbFile => Path.Combine(AppDbContextFactory.DbPath, AppDbContextFactory.DbFileName);

    public void Reset()
    {
        // Pooled connections keep the database file open. Clearing them first lets the recursive
        // delete below remove the file.
        SqliteConnection.ClearAllPools();
        // Checked again before every delete, since the environment variable is process-wide and
        // could have been changed since construction.
        Assert.StartsWith(_root, AppDbContextFactory.DbPath);
        if (Directory.Exists(AppDbContextFactory.DbPath))
        {
            Directory.Delete(AppDbContextFactory.DbPath, true);
        }
    }

    public void Dispose()
    {
        // Reset runs before the variable is restored; run the other way round, DbPath would point
        // at the real data folder and the delete would hit it.
        Reset();
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _previous);
    }
}

/// <summary>
/// The tests share a process-wide environment variable and one database file.
/// DisableParallelization keeps this collection from running at the same time as any other
/// collection.
/// </summary>
[CollectionDefinition("Database", DisableParallelization = true)]
public class DatabaseCollection : ICollectionFixture<DatabaseFolder>
{
}

[Collection("Database")]
public class DatabaseTests
{
    private const string PassPhrase = "correct horse battery staple";

    private readonly DbIntegrityService _integrity;
    private readonly AppDbContextFactory _factory;

    /// <summary>
    /// xUnit builds a new instance for every test, so this runs once per test. Each test gets an
    /// emptied folder and a freshly migrated file before it starts.
    /// </summary>
    public DatabaseTests(DatabaseFolder folder)
    {
        folder.Reset();
        // Both the integrity service and the factory get the same passphrase and ignore the
        // argument of the delegate. Open below uses that passphrase too, so it reads the same
        // file.
        _integrity = new DbIntegrityService(NullLoggerFactory.Instance, _ => Secure(PassPhrase));
        _factory = new AppDbContextFactory(_integrity, _ => Secure(PassPhrase));
        Assert.True(_integrity.ApplyMigrations());
    }

    internal static SecureString Secure(string value)
    {
        var secure = new SecureString();
        foreach (var c in value)
        {
            secure.AppendChar(c);
        }

        return secure;
    }

    /// <summary>
    /// Pooling is off, so disposing the connection releases the file at once and no handle is left
    /// for Reset or for the app's own context to run into.
    /// </summary>
    internal static SqliteConnection Open(string password)
    {
        var connection = new SqliteConnection(new SqliteConnectionStringBuilder
        {
            DataSource = DatabaseFolder.DbFile,
            Password = password,
            Pooling = false,
        }.ToString());
        connection.Open();
        return connection;
    }

    internal static long Scalar(SqliteConnection connection, string sql)
    {
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        // For a statement with no result, such as DROP TABLE, ExecuteScalar gives null and
        // Convert.ToInt64 turns that into 0. That lets the helper run such statements too.
        return Convert.ToInt64(command.ExecuteScalar());
    }

    [Fact]
    public void Migrations_GiveTheSnapshotTablesInAnEncryptedFile_WithNoPendingModelChanges()
    {
        using var context = _factory.CreateDbContext();
        // The first check finds no migrations left to apply. The second finds the current model
        // matches the last migration's snapshot, so the model has no change without a migration.
        Assert.Empty(context.Database.GetPendingMigrations());
        Assert.False(context.Database.HasPendingModelChanges());

        var snapshot = context.GetService<IMigrationsAssembly>().ModelSnapshot!.Model;
        // The snapshot model has to be initialised as a design-time model before its relational
        // tables and columns can be read.
        var snapshotModel = context.GetService<IModelRuntimeInitializer>().Initialize(snapshot, designTime: true);
        var tables = snapshotModel.GetRelationalModel().Tables.ToList();
        Assert.Contains(tables, t => t.Name == "Notifications");

        using var connection = Open(PassPhrase);
        foreach (var table in tables)
        {
            var columns = new HashSet<string>();
            using var command = connection.CreateCommand();
            command.CommandText = "SELECT name FROM pragma_table_info($table)";
            command.Parameters.AddWithValue("$table", table.Name);
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    columns.Add(reader.GetString(0));
                }
            }

            // Both sides are sorted because column order in the file does not matter. Any missing
            // or extra column fails for that table.
            Assert.Equal(table.Columns.Select(c => c.Name).OrderBy(n => n), columns.OrderBy(n => n));
        }

        // The seeded row of the cumulative values is there.
        Assert.Equal(1, Scalar(connection, "SELECT COUNT(*) FROM StatisticalTelemetryCumulativeValues"));
        // A plain SQLite file starts with the 16-byte text "SQLite format 3" followed by a zero
        // byte. If the header differs, the file is encrypted. ReadExactly throws if the file is
        // shorter than 16 bytes.
        var header = new byte[16];
        using (var file = File.OpenRead(DatabaseFolder.DbFile))
        {
            file.ReadExactly(header);
        }

        Assert.NotEqual("SQLite format 3\0", Encoding.ASCII.GetString(header));
    }

    [Fact]
    public void File_CannotBeOpenedWithAnotherPassword()
    {
        // Depending on the provider, a wrong key can fail at Open or only at the first read of the
        // schema, so both steps sit inside the lambda.
        var error = Assert.Throws<SqliteException>(() =>
        {
            using var connection = Open("another password");
            Scalar(connection, "SELECT COUNT(*) FROM sqlite_master");
        });
        // 26 is SQLite's SQLITE_NOTADB: under the wrong key the file does not read as a database
        // at all.
        Assert.Equal(26, error.SqliteErrorCode);
    }

    [Fact]
    public void SavedNotifications_ReadBackAsTheirTypes()
    {
        // The kind is set to Utc so the later check can prove the stored time comes back as UTC
        // and not only with the same ticks.
        var timeStamp = new DateTime(2026, 3, 4, 5, 6, 7, DateTimeKind.Utc);
        var service = new NotificationsService(_factory);
        service.Add(new LicenseExpiredNotification("License", TimeSpan.FromDays(-2), false, true)
        {
            TimeStamp = timeStamp,
            IrisMessageId = 7,
            ExperimentId = "exp",
        });
        service.Add(new ArwThreatNotification("ARW", new ARWThreatDetails { DetectionId = "d1", ThreatName = "Ransom.X", ObjectName = "C:\\x.exe" }, true));
        service.Add(new FileShredderNotification("Shredder", ShredderStatus.Error, 3, 5, 4096));
        service.Add(new MonthlySummaryNotification("Monthly"));

        {
            // The values are read through a second service instance, so the read does not go
            // through the instance that did the adds.
            var saved = new NotificationsService(_factory).GetRawNotifications().ToList();
            var license = saved.OfType<LicenseExpiredNotification>().Single();
            Assert.Equal(NotificationType.LicenseExpired, license.NotificationType);
            Assert.Equal(TimeSpan.FromDays(-2), license.TimeRemaining);
            Assert.True(license.AutoRenewEnabled);
            Assert.Equal(7, license.IrisMessageId);
            Assert.Equal("exp", license.ExperimentId);
            Assert.Equal(timeStamp, license.TimeStamp);
            Assert.Equal(DateTimeKind.Utc, license.TimeStamp.Kind);

            var arw = saved.OfType<ArwThreatNotification>().Single();
            Assert.Equal(NotificationType.RansomwareBlocked, arw.NotificationType);
            Assert.Equal("Ransom.X", arw.ThreatName);

            var shredder = saved.OfType<FileShredderNotification>().Single();
            Assert.Equal(ShredderStatus.Error, shredder.ShredderStatus);
            Assert.Equal(4096, shredder.ShreddedSizeBytes);

            // A notification built from a title alone still comes back as its own type.
            Assert.Single(saved.OfType<MonthlySummaryNotification>());
        }
    }

    [Fact]
    public void SavedAdvisorHistory_ReadsBackWithItsItemStates()
    {
        var entry = new AdvisorHistory { ChangedItemType = MonitoredItem.Firewall };
        // Every writable AdvisorItemState property is filled first, so none is left null. The with
        // expression then changes only Firewall.
        foreach (var property in typeof(AdvisorHistory).GetProperties().Where(p => p.PropertyType == typeof(AdvisorItemState) && p.CanWrite))
        {
            property.SetValue(entry, new AdvisorItemState { State = ItemState.Ok });
        }

        entry = entry with { Firewall = new AdvisorItemState { State = ItemState.Problem, Ignored = true } };
        var repository = new AdvisorRepository(NullLoggerFactory.Instance, _factory);
        Assert.True(repository.Add(entry));

        {
            var read = repository.GetAdvisorHistory().Single();
            Assert.Equal(MonitoredItem.Firewall, read.ChangedItemType);
            // The two states are separate instances, so this passes only if AdvisorItemState
            // compares equal on its values.
            Assert.Equal(new AdvisorItemState { State = ItemState.Problem, Ignored = true }, read.Firewall);
            Assert.Equal(ItemState.Ok, read.WebProtection.State);
        }
    }

    [Fact]
    public void SavedAmplitudeEvent_KeepsItsPropertiesAsJson()
    {
        var saved = new AmplitudeEvent
        {
            EventType = "Shred Files",
            EventProperties = new AmplitudeEventProperties { Source = "tray", FileSize = 12, ShredErrors = [new ShredError { ErrorCode = 5, FilesCount = 2 }] },
            UserProperties = new AmplitudeUserProperties { SettingsAutoUpdateEnabled = true, AdvisorOpenIssues = ["Firewall"] },
        };
        var repository = new AmplitudeRepository(NullLoggerFactory.Instance, _factory);
        Assert.True(repository.Add(saved));

        {
            // Asks for pages of up to 10 events. The single saved event gives one page holding one
            // result.
            var read = repository.GetAllPaged(10).Single().Result.Single();
            Assert.Equal(saved.ID, read.ID);
            Assert.Equal("tray", read.EventProperties.Source);
            Assert.Equal(12, read.EventProperties.FileSize);
            Assert.Equal(5, read.EventProperties.ShredErrors.Single().ErrorCode);
            Assert.True(read.UserProperties.SettingsAutoUpdateEnabled);
            Assert.Equal(["Firewall"], read.UserProperties.AdvisorOpenIssues);
        }

        using var connection = Open(PassPhrase);
        using var command = connection.CreateCommand();
        command.CommandText = "SELECT UserPropertiesJson FROM AmplitudeEvents";
        // The raw column is compared as exact text. The JSON name "Settings: AutoUpdate" differs
        // from the C# property name, and unset properties are left out. Changing a name, the
        // property order or the handling of nulls breaks this match.
        Assert.Equal("{\"Settings: AutoUpdate\":true,\"AdvisorOpenIssues\":[\"Firewall\"]}", command.ExecuteScalar());
    }

    [Fact]
    public void SaveChanges_AfterAMissingTable_IsRetriedOnceTheFileIsCreatedAgain()
    {
        using (var connection = Open(PassPhrase))
        {
            // The table is dropped behind the app's back through a direct connection, so the next
            // save finds it missing.
            Scalar(connection, "DROP TABLE MonthlySummaryReports");
        }

        using (var context = _factory.CreateDbContext())
        {
            context.MonthlySummaryReports.Add(new MonthlySummaryReport { Id = Guid.NewGuid(), Year = 2026, Month = 2, FilesScanned = 10 });
            // The save reports one row even though its table was gone. The failure is handled by
            // setting the file aside and creating it again, and the save is then retried.
            Assert.Equal(1, context.SaveChanges());
        }

        Assert.True(File.Exists(DatabaseFolder.DbFile + ".broken"));
        using (var context = _factory.CreateDbContext())
        {
            // The retried row is in the newly created file, read through a new context.
            Assert.Equal(10, context.MonthlySummaryReports.Single().FilesScanned);
        }
    }

    [Fact]
    public void SaveChanges_ThatBreaksAConstraint_IsNotRetried()
    {
        using var context = _factory.CreateDbContext();
        context.MonthlySummaryReports.Add(new MonthlySummaryReport { Id = Guid.NewGuid(), Year = 2026, Month = 2 });
        // Two reports for the same Year and Month. The test expects the schema to refuse them
        // together.
        context.MonthlySummaryReports.Add(new MonthlySummaryReport { Id = Guid.NewGuid(), Year = 2026, Month = 2 });

        Assert.Throws<DbUpdateException>(() => context.SaveChanges());
        // No .broken file means the constraint failure was not taken for a damaged file, so the
        // database was left in place.
        Assert.False(File.Exists(DatabaseFolder.DbFile + ".broken"));
    }

    [Fact]
    public void SaveChanges_IsRetriedOnlyOnce_WhenTheFailureStays()
    {
        var integrity = new AcceptingIntegrityService();
        // The context is built by hand so it uses the test's integrity service instead of the real
        // one.
        var options = AppDbContextFactory.CreateDbContextOptionsBuilder(false, Secure(PassPhrase)).Options;
        using var context = new AppDbContext(options, integrity);
        context.MonthlySummaryReports.Add(new MonthlySummaryReport { Id = Guid.NewGuid(), Year = 2026, Month = 2 });
        context.MonthlySummaryReports.Add(new MonthlySummaryReport { Id = Guid.NewGuid(), Year = 2026, Month = 2 });

        Assert.Throws<DbUpdateException>(() => context.SaveChanges());
        // The handler always asks for a retry, yet it is called exactly once and the second
        // failure is thrown. A lasting failure cannot loop.
        Assert.Equal(1, integrity.Calls);
    }

    [Fact]
    public void AFileThatIsNotADatabase_IsSetAsideAndCreatedAgain()
    {
        // Releases pooled handles on the migrated file before it is overwritten below.
        SqliteConnection.ClearAllPools();
        // 4096 bytes of 'x' have no SQLite header, so opening the file fails as not a database.
        File.WriteAllBytes(DatabaseFolder.DbFile, Encoding.ASCII.GetBytes(new string('x', 4096)));

        // Migrating such a file throws rather than returning false. The caller has to pass the
        // exception on to HandleDbException.
        var error = Assert.Throws<SqliteException>(() => _integrity.ApplyMigrations());
        Assert.True(_integrity.HandleDbException(error));
        Assert.True(_integrity.RestoreDatabase());

        using var context = _factory.CreateDbContext();
        Assert.Empty(context.Database.GetPendingMigrations());
        // The set-aside file keeps its original 4096 bytes, so it was moved aside whole, not
        // emptied or rewritten.
        Assert.Equal(4096, new FileInfo(DatabaseFolder.DbFile + ".broken").Length);
    }

    /// <summary>
    /// Accepts every failure without mending anything.
    /// </summary>
    private sealed class AcceptingIntegrityService : IDbIntegrityService
    {
        /// <summary>
        /// Counts the calls to HandleSaveChangesException. The retry test expects exactly one.
        /// </summary>
        public int Calls { get; private set; }

        public bool HandleSaveChangesException(Exception exception)
        {
            Calls++;
            return true;
        }

        /// <summary>
        /// The other members give fixed answers: migration and restore report success, and no
        /// exception counts as a missing, duplicate or malformed schema.
        /// </summary>
        public bool ApplyMigrations() => true;
        public bool RestoreDatabase() => true;
        public bool HandleDbException(Exception exception) => false;
        public bool IsTableOrColumnMissing(Exception exception) => false;
        public bool IsDuplicateTableOrColumn(Exception exception) => false;
        public bool IsMalformedSchema(Exception exception) => false;
    }
}
