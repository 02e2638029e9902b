/*
 * Builds SQLite-backed AppDbContext instances at run time and for the Entity Framework design
 * tools. At run time, the passphrase comes from the injected generator and the database file sits
 * under the local application data folder. RestoreDatabase on the integrity service runs before
 * each new context is returned with that service attached.
 */
using System.Security;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using PelvaZo.Core.Extensions;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Data;

public class AppDbContextFactory : IDbContextFactory<AppDbContext>
{
    public const string DbFileName = "data.db";

    private readonly IDbIntegrityService _dbIntegrityService;
    /// <summary>
    /// CreateDbContext calls this with 1, and the result becomes the connection password.
    /// </summary>
    private readonly Func<int, SecureString> _generator;

    public static string DbPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Draberia");

    public AppDbContextFactory(IDbIntegrityService dbIntegrityService, Func<int, SecureString> generator)
    {
        _dbIntegrityService = dbIntegrityService;
        _generator = generator;
    }

    public AppDbContext CreateDbContext()
    {
        var builder = CreateDbContextOptionsBuilder(true, _generator.Invoke(1));

        // Runs after the options are built, so the folder already exists, and before the context
        // opens any connection.
        _dbIntegrityService.RestoreDatabase();
        return new AppDbContext(builder.Options, _dbIntegrityService);
    }

    public static DbContextOptionsBuilder CreateDbContextOptionsBuilder(bool enableConnectionPooling = true, SecureString passPhrase = null!)
    {
        var options = new DbContextOptionsBuilder<AppDbContext>();
        var dbPath = DbPath;

        Directory.CreateDirectory(dbPath);

        var connection = new SqliteConnectionStringBuilder
        {
            Password = passPhrase?.ToUnsecureString() ?? throw new ArgumentNullException(nameof(passPhrase)),
            DataSource = Path.Combine(dbPath, DbFileName),
            Mode = SqliteOpenMode.ReadWriteCreate,
            Pooling = enableConnectionPooling
        };

        return options.UseSqlite(connection.ToString());
    }
}

/// <summary>
/// Used by the design tools. Its context has no integrity service, so failed saves are not retried.
/// </summary>
internal class DesignTimeDbContextFactory : IDesignTimeDbContextFactory<AppDbContext>
{
    public AppDbContext CreateDbContext(string[] args)
    {
        var password = string.Empty;
        var dbpath = string.Empty;

        var options = new DbContextOptionsBuilder<AppDbContext>();

        var connection = new SqliteConnectionStringBuilder
        {
            Password = password,
            DataSource = Path.Combine(dbpath, AppDbContextFactory.DbFileName),
            Mode = SqliteOpenMode.ReadWriteCreate
        };

        options.UseSqlite(connection.ToString());

        return new AppDbContext(options.Options);
    }
}
