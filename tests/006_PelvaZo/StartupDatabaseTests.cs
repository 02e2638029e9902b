using System.Security;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Data;
using PelvaZo.Data.Extensions;
using PelvaZo.Tests.Data;
using Prism.DryIoc;
using Prism.Ioc;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The start registers the database services and brings the file up to date before the services
/// that read it are made (App.RegisterTypes and ResolveStartupServices).
/// </summary>
[Collection("Database")]
public class StartupDatabaseTests
{
    public StartupDatabaseTests(DatabaseFolder folder) => folder.Reset();

    [Fact]
    public void TheStartMigratesTheFileThatTheRegisteredFactoryOpens()
    {
        var container = new DryIocContainerExtension();
        container.RegisterInstance<ILoggerFactory>(NullLoggerFactory.Instance);
        container.RegisterInstance<Func<int, SecureString>>(_ =>
        {
            var secure = new SecureString();
            foreach (var c in "start pass phrase")
            {
                secure.AppendChar(c);
            }

            return secure;
        });
        container.RegisterDbServices();

        container.EnsureDatabaseCreated();

        using var context = container.Resolve<IDbContextFactory<AppDbContext>>().CreateDbContext();
        Assert.Empty(context.Database.GetPendingMigrations());
        Assert.Equal(0, context.BrowserGuardDetections.Count());
    }
}
