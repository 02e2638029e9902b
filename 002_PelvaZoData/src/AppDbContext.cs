/*
 * Defines the Entity Framework Core context for a SQLite database holding notifications, settings,
 * telemetry and related records, with helpers for migrations, one-off SQL scripts and bulk
 * deletes. The model is built in two steps. ConfigureConventions applies the DateTime converter to
 * every DateTime property and removes one JSON naming convention. OnModelCreating then applies a
 * configuration class for each entity type. Saves go through the overridden SaveChanges methods,
 * which let the optional integrity service inspect a failure and ask for one retry; when migration
 * fails, the SQLite connection pool is cleared before the exception is passed on.
 */
using PelvaZo.Core.Models;
using PelvaZo.Data.Converters;
using PelvaZo.Data.Mappings;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Dto.ScamGuard;
using PelvaZo.Services.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.Sqlite;

namespace PelvaZo.Data;

public class AppDbContext : DbContext
{
    /// <summary>
    /// Stays null when either of the first two constructors is used, and the save overrides then
    /// never retry.
    /// </summary>
    private readonly IDbIntegrityService _dbIntegrityService;

    /// <summary>
    /// Builds the context with empty options and no integrity service. OnConfiguring adds nothing,
    /// so this path sets no database provider of its own.
    /// </summary>
    public AppDbContext()
      : base(new DbContextOptions<AppDbContext>())
    {
    }

    /// <summary>
    /// Chains to the main constructor with a null integrity service, so failed saves through this
    /// context are not retried.
    /// </summary>
    public AppDbContext(DbContextOptions options)
      : this(options, null)
    {
    }

    public AppDbContext(DbContextOptions options, IDbIntegrityService dbIntegrityService)
      : base(options)
    {
        _dbIntegrityService = dbIntegrityService;
    }

    #region Notification related tables

    public virtual DbSet<RawNotification> Notifications { get; set; }

    public virtual DbSet<NotificationCenterData> NotificationCenterData { get; set; }

    public virtual DbSet<BrowserGuardDetectionCount> BrowserGuardDetections { get; set; }

    #endregion

    #region Settings related tables

    public virtual DbSet<ControllerConfigurationState> ControllerConfigurationStates { get; set; }

    public virtual DbSet<OverridableSettings> OverridableSettings { get; set; }

    public virtual DbSet<UiSettings> UiSettings { get; set; }

    #endregion

    #region Telemetry

    public virtual DbSet<AmplitudeEvent> AmplitudeEvents { get; set; }

    public virtual DbSet<TelemetrySettings> TelemetrySettings { get; set; }

    public virtual DbSet<NotificationSettings> NotificationSettings { get; set; }

    public virtual DbSet<AdvisorHistory> AdvisorHistory { get; set; }

    public virtual DbSet<StatisticalTelemetryCumulativeValues> StatisticalTelemetryCumulativeValues { get; set; }

    public virtual DbSet<StatisticalTelemetryAggregateEntry> StatisticalTelemetryAggregateEntries { get; set; }

    #endregion

    #region ScamGuard

    public virtual DbSet<ScamGuardChatThreadHistory> ScamGuardChatThreadHistory { get; set; }

    #endregion

    #region WebcamAccess

    public virtual DbSet<WebcamAccessApp> WebcamAccessApps { get; set; }
    public virtual DbSet<WebcamAccessEvent> WebcamAccessAppEvents { get; set; }

    #endregion

    public virtual DbSet<NotificationSuppressionApp> NotificationSuppressionApps { get; set; }

    public virtual DbSet<MonthlySummaryReport> MonthlySummaryReports { get; set; }
    #region Misc helper methods
   
    /// <summary>
    /// Queries the database for unapplied migrations on every read; nothing is cached.
    /// </summary>
    public virtual bool PendingMigrationsAvailable => Database.GetPendingMigrations().Any();

    /// <summary>
    /// Returns true only when pending migrations were found and Migrate finished without throwing;
    /// false means the schema was already current. Any exception, from the check or from Migrate,
    /// clears the SQLite pool before it is rethrown unchanged.
    /// </summary>
    public virtual bool ApplyPendingMigrations()
    {
        try
        {
            var migrationsAvailable = PendingMigrationsAvailable;

            if (migrationsAvailable)
            {
                ApplyMigrations();
            }

            return migrationsAvailable;
        }
        catch
        {
            // Pooled SQLite connections stay open after use, so clearing the pool keeps
            // connections from the failed attempt from being reused.
            CleanupConnectionCaching();
            throw;  // Rethrow the exception, ensuring that original stack trace is preserved
        }
    }

    public virtual void ApplyMigrations()
    {
        Database.Migrate();
    }

    /// <summary>
    /// Runs the whole script in one transaction. If ExecuteSqlRaw throws, the using disposes the
    /// transaction without Commit and the script's changes are rolled back.
    /// </summary>
    public virtual void CreateDatabaseFromScript(string script)
    {
        using var transaction = Database.BeginTransaction();
        Database.ExecuteSqlRaw(script);
        transaction.Commit();
    }

    /// <summary>
    /// Deletes the matching rows in the database with a single statement, without loading entities
    /// or calling SaveChanges. Tracked entities are therefore not updated, and the integrity retry
    /// below does not apply. Because the method is virtual, a subclass can replace it.
    /// </summary>
    public virtual int ExecuteDelete<TSource>(IQueryable<TSource> source) => source.ExecuteDelete();
    #endregion

    /// <summary>
    /// Left empty because the provider and connection come from the options passed to the
    /// constructor.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
    }

    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
    {
        // Every DateTime property on every entity is stored and read through UtcDateTimeConverter,
        // so entity configurations need not set this per property.
        configurationBuilder.Properties<DateTime>().HaveConversion<UtcDateTimeConverter>();
        // With this convention removed, JsonPropertyName attributes on navigations no longer
        // rename the matching properties in JSON-mapped columns.
        configurationBuilder.Conventions.Remove(typeof(Microsoft.EntityFrameworkCore.Metadata.Conventions.RelationalNavigationJsonPropertyNameAttributeConvention));
    }

    /// <summary>
    /// Registers the entity type configurations. Notification types with their own mapping class
    /// use that class. The types passed to BaseRawNotificationEntityTypeConfiguration share that
    /// generic mapping, with the type argument selecting the entity.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.ApplyConfiguration(new RawNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new ArwThreatNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new ExploitBlockedNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new LicenseExpiredNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new MwacActionPromptedNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new QuarantineItemAddedNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new RebootNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new RtpActionPromptedNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new RtpThreatNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new ScanNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new SupportToolNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new VpnAutoConnectNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new VpnConnectionNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new WebsiteBlockedNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new TrialLifecycleNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new IrisNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new RtpActionPromptedAmsiNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new RtpThreatAmsiNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new RtpThreatBlockedDriverNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new RtpActionPromptedBlockedDriverNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new WhatsNewNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new AutoRenewalFailedNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new AdvisorNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new FileShredderNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new OutgoingConnectionBlockedNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new WebcamAccessNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new NotificationSuppressionAppEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new FreeVPNBandwidthNotificationEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new BaseRawNotificationEntityTypeConfiguration<UpdateNotification>());
        modelBuilder.ApplyConfiguration(new BaseRawNotificationEntityTypeConfiguration<VpnReconnectFromPauseNotification>());
        modelBuilder.ApplyConfiguration(new BaseRawNotificationEntityTypeConfiguration<ScanReminderNotification>());
        modelBuilder.ApplyConfiguration(new BaseRawNotificationEntityTypeConfiguration<ProtectionDisabledNotification>());
        modelBuilder.ApplyConfiguration(new BaseRawNotificationEntityTypeConfiguration<MassUnquarantineCompletedNotification>());
        modelBuilder.ApplyConfiguration(new BaseRawNotificationEntityTypeConfiguration<ScanNewDownloadsNotification>());
        modelBuilder.ApplyConfiguration(new BaseRawNotificationEntityTypeConfiguration<TrialResetNotification>());
        modelBuilder.ApplyConfiguration(new BaseRawNotificationEntityTypeConfiguration<WelcomeToMb5Notification>());
        modelBuilder.ApplyConfiguration(new BaseRawNotificationEntityTypeConfiguration<MonthlySummaryNotification>());

        modelBuilder.ApplyConfiguration(new NotificationCenterDataEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new BrowserGuardDetectionCountEntityTypeConfiguration());

        modelBuilder.ApplyConfiguration(new ControllerConfigurationStateEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new OverridableSettingsEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new UiSettingsEntityTypeConfiguration());

        modelBuilder.ApplyConfiguration(new AmplitudeEventEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new TelemetrySettingsEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new NotificationSettingsEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new AdvisorHistoryEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new StatisticalTelemetryCumulativeValuesEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new StatisticalTelemetryAggregateEntryEntityTypeConfiguration());

        modelBuilder.ApplyConfiguration(new ScamGuardChatThreadHistoryEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new WebcamAccessAppEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new WebcamAccessEventEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new NotificationSuppressionAppEntityTypeConfiguration());
        modelBuilder.ApplyConfiguration(new MonthlySummaryReportEntityTypeConfiguration());
    }

    /// <summary>
    /// Tries the save once. If it throws and the integrity service returns true from
    /// HandleSaveChangesException, the same save runs a second time. The filter runs before the
    /// stack unwinds. With no service, or when the service returns false, the original exception
    /// propagates. A failure during the retry is not filtered again and propagates.
    /// </summary>
    public override int SaveChanges(bool acceptAllChangesOnSuccess)
    {
        try
        {
            return base.SaveChanges(acceptAllChangesOnSuccess);
        }
        catch (Exception ex) when (_dbIntegrityService?.HandleSaveChangesException(ex) ?? false)
        {
            // The retry uses the same change tracker state, so the changes that failed in the
            // first attempt are sent again.
            return base.SaveChanges(acceptAllChangesOnSuccess);
        }
    }

    /// <summary>
    /// Async form of the same single-retry rule; both attempts receive the cancellation token.
    /// </summary>
    public override async Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = default)
    {
        try
        {
            return await base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
        }
        catch (Exception ex) when (_dbIntegrityService?.HandleSaveChangesException(ex) ?? false)
        {
            return await base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
        }
    }

    /// <summary>
    /// Acts only when the underlying connection is a SqliteConnection; any other connection is left
    /// as it is.
    /// </summary>
    private void CleanupConnectionCaching()
    {
        if (Database.GetDbConnection() is SqliteConnection sqliteConnection)
        {
            // Force-close all connections
            SqliteConnection.ClearPool(sqliteConnection);
        }
    }
}
