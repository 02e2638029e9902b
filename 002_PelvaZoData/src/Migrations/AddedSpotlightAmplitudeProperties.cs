/*
 * Adds three nullable TEXT columns to the AmplitudeEvents table when applied, and drops the same
 * three when reverted, leaving every other table unchanged. The column names follow the EF Core
 * owned-type table-splitting convention of navigation name, underscore, property name. So they
 * store the Architecture and ActualSpotlight properties of the UserProperties group and the
 * Spotlight property of the EventProperties group. BuildTargetModel changes no database: it
 * rebuilds, as strings and fluent calls, the whole entity model as it stands once Up has run. EF
 * Core runs Up or Down in migration order and records each applied migration ID in its history
 * table.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace PelvaZo.Data.Migrations;

/// <summary>
/// DbContext ties the migration to AppDbContext, so the migration tools and Database.Migrate apply
/// it only to that context. EF Core sorts the ID string in the Migration attribute to order
/// migrations, and writes that ID to the history table. Changing the ID after the migration has
/// been applied anywhere makes EF see a new, unapplied migration.
/// </summary>
[DbContext(typeof(AppDbContext))]
[Migration("20250904095856_AddedSpotlightAmplitudeProperties")]
public class AddedSpotlightAmplitudeProperties : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Backs UserProperties.Architecture, a string in the target model below. The column is
        // nullable and has no default, so it can be added to a table that already holds events.
        // Existing rows read NULL here, and EF gives them a null Architecture.
        migrationBuilder.AddColumn<string>(
            name: "UserProperties_Architecture",
            table: "AmplitudeEvents",
            type: "TEXT",
            nullable: true);

        // Backs the Spotlight property of the EventProperties group. The EventProperties_ prefix
        // comes from the owned navigation name, so renaming either the navigation or the property
        // changes the column EF expects, and renaming the column then needs a new migration.
        migrationBuilder.AddColumn<string>(
            name: "EventProperties_Spotlight",
            table: "AmplitudeEvents",
            type: "TEXT",
            nullable: true);

        // Backs UserProperties.ActualSpotlight. None of the three new columns takes part in a key,
        // index or foreign key in the target model, so the three AddColumn calls do not depend on
        // each other and their order carries no meaning.
        migrationBuilder.AddColumn<string>(
            name: "UserProperties_ActualSpotlight",
            table: "AmplitudeEvents",
            type: "TEXT",
            nullable: true);
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Reverting removes the columns together with every value stored in them since Up ran.
        // Applying Up again afterwards brings them back empty, with NULL in every existing row. A
        // model that still maps Spotlight, ActualSpotlight and Architecture needs these columns
        // present to read AmplitudeEvents.
        migrationBuilder.DropColumn(
            name: "UserProperties_Architecture",
            table: "AmplitudeEvents");

        // Column and table names here must be exactly those used in Up, since DropColumn finds the
        // column by name. A mismatch makes Down try to remove a column that does not exist.
        migrationBuilder.DropColumn(
            name: "EventProperties_Spotlight",
            table: "AmplitudeEvents");

        // Last of the three drops. No key or index in the model refers to this column, so dropping
        // it needs no other schema change first.
        migrationBuilder.DropColumn(
            name: "UserProperties_ActualSpotlight",
            table: "AmplitudeEvents");
    }

    /// <inheritdoc />
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
#pragma warning disable 612, 618
        modelBuilder
            .HasAnnotation("ProductVersion", "7.0.4");

        // Each Entity call names its type by a full-name string rather than a typeof, so this
        // description of the schema does not depend on the current classes.
        // BrowserGuardDetectionCount maps to the BrowserGuard table, one row per stored set of
        // counts with its own TimeStamp.
        modelBuilder.Entity("PelvaZo.Services.BrowserGuardDetectionCount", b =>
            {
                // A long key with ValueGeneratedOnAdd. An entity inserted with ID still at 0 gets
                // its number from the database on insert, and EF writes that value back onto the
                // entity after SaveChanges.
                b.Property<long>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("INTEGER");

                // The four counters, AdsTrackers, Malware, Scams and UserBlocks, are uint on the
                // CLR side and INTEGER in the table. Each names its column explicitly, using the
                // same text as the property.
                b.Property<uint>("AdsTrackers")
                    .HasColumnType("INTEGER")
                    .HasColumnName("AdsTrackers");

                b.Property<uint>("Malware")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Malware");

                b.Property<uint>("Scams")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Scams");

                // DateTime values are kept as TEXT, so filtering or sorting on TimeStamp in raw
                // SQL works on the stored text form rather than on a native date type.
                b.Property<DateTime>("TimeStamp")
                    .HasColumnType("TEXT")
                    .HasColumnName("TimeStamp");

                b.Property<uint>("UserBlocks")
                    .HasColumnType("INTEGER")
                    .HasColumnName("UserBlocks");

                // ID alone identifies a row; nothing in this mapping stops two rows from sharing
                // the same TimeStamp or the same counts.
                b.HasKey("ID");

                // The (string)null argument sets no schema, so the table lives in the database's
                // default schema under the name BrowserGuard. Every ToTable below uses the same
                // form.
                b.ToTable("BrowserGuard", (string)null);
            });

        // ControllerConfigurationState keeps the Initialized, IsLicensed and Type values in the
        // ControllerConfigurationStates table.
        modelBuilder.Entity("PelvaZo.Services.Dto.ControllerConfigurationState", b =>
            {
                // A Guid key with ValueGeneratedOnAdd: when an entity is added with an empty Guid,
                // EF Core creates a new one on the client before the insert. The TEXT column holds
                // its string form. The same applies to each Guid ID below that carries
                // ValueGeneratedOnAdd.
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                // bool values are stored in INTEGER columns as 0 or 1.
                b.Property<bool>("Initialized")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Initialized");

                b.Property<bool>("IsLicensed")
                    .HasColumnType("INTEGER")
                    .HasColumnName("IsLicensed");

                // Type is stored as its int value. If the CLR type is an enum, the database keeps
                // only the number, so changing the numeric values of its members changes the
                // meaning of rows already stored.
                b.Property<int>("Type")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Type");

                b.HasKey("ID");

                b.ToTable("ControllerConfigurationStates", (string)null);
            });

        // This block gives AdvisorHistory only its key and scalar columns. The 23 item states that
        // share its table are set up in a second AdvisorHistory block after all entity types. Both
        // blocks describe the same entity and the same AdvisorHistory table.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
            {
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                // ChangedItemType is an int column; each history row records one changed item type
                // together with its Timestamp.
                b.Property<int>("ChangedItemType")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ChangedItemType");

                b.Property<DateTime>("Timestamp")
                    .HasColumnType("TEXT")
                    .HasColumnName("Timestamp");

                b.HasKey("ID");

                b.ToTable("AdvisorHistory", (string)null);
            });

        // Top-level columns of AmplitudeEvents. The EventProperties and UserProperties groups
        // supply most of the table's columns, including the three added by Up. They are configured
        // in the second AmplitudeEvent block near the end of this method.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
            {
                // Unlike most Guid keys here, ID also names its column explicitly. An event added
                // with an empty ID gets a generated Guid before the insert.
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                // Relational:JsonPropertyName annotations such as app_version sit next to the
                // column mapping but do not set the column name, which still comes from
                // HasColumnName. The column here is AppVersion, not app_version.
                b.Property<string>("AppVersion")
                    .HasColumnType("TEXT")
                    .HasColumnName("AppVersion")
                    .HasAnnotation("Relational:JsonPropertyName", "app_version");

                b.Property<string>("DeviceId")
                    .HasColumnType("TEXT")
                    .HasColumnName("DeviceId")
                    .HasAnnotation("Relational:JsonPropertyName", "device_id");

                b.Property<string>("EventType")
                    .HasColumnType("TEXT")
                    .HasColumnName("EventType")
                    .HasAnnotation("Relational:JsonPropertyName", "event_type");

                b.Property<string>("Language")
                    .HasColumnType("TEXT")
                    .HasColumnName("Language")
                    .HasAnnotation("Relational:JsonPropertyName", "language");

                b.Property<string>("OSVersion")
                    .HasColumnType("TEXT")
                    .HasColumnName("OSVersion")
                    .HasAnnotation("Relational:JsonPropertyName", "os_version");

                b.Property<string>("Platform")
                    .HasColumnType("TEXT")
                    .HasColumnName("Platform")
                    .HasAnnotation("Relational:JsonPropertyName", "platform");

                // Apart from ID, Timestamp is the only scalar property of AmplitudeEvent without
                // such an annotation. It is stored as TEXT, like every DateTime in this model.
                b.Property<DateTime>("Timestamp")
                    .HasColumnType("TEXT")
                    .HasColumnName("Timestamp");

                b.HasKey("ID");

                b.ToTable("AmplitudeEvents", (string)null);
            });

        // StatisticalTelemetryAggregateEntry holds one row of counters per date; HasKey below
        // explains why a date can appear only once.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.StatisticalTelemetryAggregateEntry", b =>
            {
                // Date is a DateOnly stored as TEXT and serves as the primary key. Inserting a
                // second entry for a date already stored therefore violates the key rather than
                // adding to that day's counts.
                b.Property<DateOnly>("Date")
                    .HasColumnType("TEXT")
                    .HasColumnName("Date");

                b.Property<int>("ExploitBlocksCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ExploitBlocksCount");

                b.Property<int>("FilesScannedCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("FilesScannedCount");

                // Id is a Guid column that is neither the key nor value-generated. It holds
                // whatever the application assigns, and an empty Guid when nothing is assigned.
                b.Property<Guid>("Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("Id");

                b.Property<int>("ManualScansCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ManualScansCount");

                b.Property<int>("ManualScansDetectionCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ManualScansDetectionCount");

                b.Property<int>("ProcessesMonitoredCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ProcessesMonitoredCount");

                b.Property<int>("RansomwareBlocksCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("RansomwareBlocksCount");

                b.Property<int>("RtpMalwareBlocksCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("RtpMalwareBlocksCount");

                b.Property<int>("RtpPumBlocksCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("RtpPumBlocksCount");

                b.Property<int>("RtpPupBlocksCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("RtpPupBlocksCount");

                b.Property<int>("ScheduleScansCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ScheduleScansCount");

                b.Property<int>("ScheduledScansDetectionCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ScheduledScansDetectionCount");

                b.Property<int>("TrustedAdvisorIssuesReportedCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("TrustedAdvisorIssuesReportedCount");

                b.Property<int>("TrustedAdvisorIssuesResolvedCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("TrustedAdvisorIssuesResolvedCount");

                b.Property<int>("WebBlocksCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("WebBlocksCount");

                // HasKey on Date overrides the convention that would otherwise pick the property
                // named Id as the key. That is also why Id above has no ValueGeneratedOnAdd.
                b.HasKey("Date");

                b.ToTable("StatisticalTelemetryAggregateEntries", (string)null);
            });

        // StatisticalTelemetryCumulativeValues keeps four last-event times in one table with its
        // own Guid key.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.StatisticalTelemetryCumulativeValues", b =>
            {
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<DateTime>("LastBlockTime")
                    .HasColumnType("TEXT")
                    .HasColumnName("LastBlockTime");

                b.Property<DateTime>("LastManualScanTime")
                    .HasColumnType("TEXT")
                    .HasColumnName("LastManualScanTime");

                b.Property<DateTime>("LastScanDetectionTime")
                    .HasColumnType("TEXT")
                    .HasColumnName("LastScanDetectionTime");

                // The property LastScheduleScanTime maps to the column LastScheduledScanTime. LINQ
                // queries use the property name, while raw SQL against this table must use the
                // column name.
                b.Property<DateTime>("LastScheduleScanTime")
                    .HasColumnType("TEXT")
                    .HasColumnName("LastScheduledScanTime");

                b.HasKey("ID");

                b.ToTable("StatisticalTelemetryCumulativeValues", (string)null);
            });

        // TelemetrySettings holds seven int settings plus a Guid key, and is the only entity in
        // this model with seed data.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.TelemetrySettings", b =>
            {
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                // The unit of each setting is part of its name. HasData below seeds a first row
                // with 5 minutes, a count of 1000, 1 MB, 5 attempts, 1 second, 100 seconds and 30
                // days, in the order the properties appear here.
                b.Property<int>("BatchTimerIntervalMinutes")
                    .HasColumnType("INTEGER")
                    .HasColumnName("BatchTimerIntervalMinutes");

                b.Property<int>("RequestMaxBatchCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("RequestMaxBatchCount");

                b.Property<int>("RequestMaxBatchSizeMB")
                    .HasColumnType("INTEGER")
                    .HasColumnName("RequestMaxBatchSizeMB");

                b.Property<int>("RequestMaxRetryAttempts")
                    .HasColumnType("INTEGER")
                    .HasColumnName("RequestMaxRetryAttempts");

                b.Property<int>("RequestRetryIntervalSeconds")
                    .HasColumnType("INTEGER")
                    .HasColumnName("RequestRetryIntervalSeconds");

                b.Property<int>("RequestTimeoutSeconds")
                    .HasColumnType("INTEGER")
                    .HasColumnName("RequestTimeoutSeconds");

                b.Property<int>("StoredEventMaxAgeDays")
                    .HasColumnType("INTEGER")
                    .HasColumnName("StoredEventMaxAgeDays");

                b.HasKey("ID");

                b.ToTable("TelemetrySettings", (string)null);

                // A seed row keyed by a fixed Guid. EF Core tracks seed data by key value.
                // Changing any value here in the model produces an UpdateData for this ID in the
                // next migration. Changing the ID itself produces a delete of this row and an
                // insert of a new one.
                b.HasData(
                    new
                    {
                        ID = new Guid("fcec891a-b732-4625-888a-269b7bc8bd39"),
                        BatchTimerIntervalMinutes = 5,
                        RequestMaxBatchCount = 1000,
                        RequestMaxBatchSizeMB = 1,
                        RequestMaxRetryAttempts = 5,
                        RequestRetryIntervalSeconds = 1,
                        RequestTimeoutSeconds = 100,
                        StoredEventMaxAgeDays = 30
                    });
            });

        // NotificationCenterData keeps a single flag, AreNotificationsViewed, in a table with its
        // own Guid key.
        modelBuilder.Entity("PelvaZo.Services.Dto.NotificationCenterData", b =>
            {
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<bool>("AreNotificationsViewed")
                    .HasColumnType("INTEGER")
                    .HasColumnName("AreNotificationsViewed");

                b.HasKey("ID");

                b.ToTable("NotificationCenterData", (string)null);
            });

        // NotificationSettings keeps, per row, a NotificationType with its Enabled flag, its
        // Interval and its NextDisplayTime.
        modelBuilder.Entity("PelvaZo.Services.Dto.NotificationSettings", b =>
            {
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<bool>("Enabled")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Enabled");

                // TimeSpan values are converted to and from TEXT on every read and write, so
                // comparing Interval in SQL compares text, not durations.
                b.Property<TimeSpan>("Interval")
                    .HasColumnType("TEXT")
                    .HasColumnName("Interval");

                b.Property<DateTime>("NextDisplayTime")
                    .HasColumnType("TEXT")
                    .HasColumnName("NextDisplayTime");

                b.Property<int>("NotificationType")
                    .HasColumnType("INTEGER")
                    .HasColumnName("NotificationType");

                b.HasKey("ID");

                b.ToTable("NotificationSettings", (string)null);
            });

        // Root of a table-per-hierarchy mapping. RawNotification and each of the 30 types below
        // that name it in HasBaseType share the single Notifications table. The Discriminator
        // column tells them apart.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RawNotification", b =>
            {
                // The key is a string with no value generation, so every notification needs its ID
                // set before it is saved. Two notifications with the same ID collide on the
                // primary key, whatever their types.
                b.Property<string>("ID")
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                // Discriminator is required. EF writes the type's value on insert and reads it
                // back to choose which CLR type to build, so every row must carry one of the
                // values registered in this hierarchy.
                b.Property<string>("Discriminator")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<bool>("IsRead")
                    .HasColumnType("INTEGER")
                    .HasColumnName("IsRead");

                b.Property<int>("NotificationType")
                    .HasColumnType("INTEGER")
                    .HasColumnName("NotificationType");

                // RootTelemetry is a string column common to every notification type.
                b.Property<string>("RootTelemetry")
                    .HasColumnType("TEXT")
                    .HasColumnName("RootTelemetry");

                b.Property<DateTime>("TimeStamp")
                    .HasColumnType("TEXT")
                    .HasColumnName("TimeStamp");

                b.HasKey("ID");

                b.ToTable("Notifications", (string)null);

                // RawNotification rows themselves carry the value RawNotification. Each derived
                // type below registers a value equal to its own class name.
                b.HasDiscriminator<string>("Discriminator").HasValue("RawNotification");

                // UseTphMappingStrategy makes the single-table layout explicit. Columns added by
                // derived types are nullable in the table even when the CLR property is a
                // non-nullable bool or int, since rows of other types leave them empty.
                b.UseTphMappingStrategy();
            });

        // OverridableSettings pairs a Type with an Enabled flag and a string Value, so each row
        // can carry its setting value as text.
        modelBuilder.Entity("PelvaZo.Services.Dto.OverridableSettings", b =>
            {
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<bool>("Enabled")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Enabled");

                b.Property<int>("Type")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Type");

                b.Property<string>("Value")
                    .HasColumnType("TEXT")
                    .HasColumnName("Value");

                b.HasKey("ID");

                b.ToTable("OverridableSettings", (string)null);
            });

        // UiSettings keeps a DeviceName and the window geometry. Every geometry property is
        // nullable, so a row can hold no position or size until one is stored. REAL columns hold
        // the double values.
        modelBuilder.Entity("PelvaZo.Services.Dto.UiSettings", b =>
            {
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<string>("DeviceName")
                    .HasColumnType("TEXT")
                    .HasColumnName("DeviceName");

                b.Property<double?>("WindowHeight")
                    .HasColumnType("REAL")
                    .HasColumnName("WindowHeight");

                b.Property<double?>("WindowLeft")
                    .HasColumnType("REAL")
                    .HasColumnName("WindowLeft");

                b.Property<bool?>("WindowMaximized")
                    .HasColumnType("INTEGER")
                    .HasColumnName("WindowMaximized");

                b.Property<double?>("WindowTop")
                    .HasColumnType("REAL")
                    .HasColumnName("WindowTop");

                b.Property<double?>("WindowWidth")
                    .HasColumnType("REAL")
                    .HasColumnName("WindowWidth");

                b.HasKey("ID");

                b.ToTable("UiSettings", (string)null);
            });

        // In this model, ValueGeneratedOnUpdateSometimes appears on exactly those derived-type
        // properties whose column another notification type also maps, such as DetectionId,
        // ObjectName and ThreatName here. Properties whose column belongs to one type alone do not
        // carry it. ArwThreatNotification adds only shared columns.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                // DetectionId is one column filled by seven types: ArwThreat, ExploitBlocked,
                // QuarantineItemAdded, RtpThreat, RtpThreatAmsi, RtpThreatBlockedDriver and
                // WebsiteBlocked notifications. Changing its column name for only one of them
                // would split it into two columns.
                b.Property<string>("DetectionId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("DetectionId");

                // ObjectName is likewise one column, shared with the Mwac prompt, the three
                // RtpActionPrompted types and the three RtpThreat types.
                b.Property<string>("ObjectName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ObjectName");

                b.Property<string>("ThreatName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ThreatName");

                b.HasDiscriminator().HasValue("ArwThreatNotification");
            });

        // AutoRenewalFailedNotification adds only TimeRemaining, a TimeSpan stored as TEXT in the
        // column it shares with LicenseExpiredNotification.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.AutoRenewalFailedNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<TimeSpan>("TimeRemaining")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("TimeRemaining");

                b.HasDiscriminator().HasValue("AutoRenewalFailedNotification");
            });

        // ExploitBlockedNotification adds five columns of its own: AppDisplayName,
        // BlockedFileName, LayerText, ProtectionTechnique and Url, none of them flagged. It also
        // reuses the shared DetectionId column.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ExploitBlockedNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<string>("AppDisplayName")
                    .HasColumnType("TEXT")
                    .HasColumnName("AppDisplayName");

                b.Property<string>("BlockedFileName")
                    .HasColumnType("TEXT")
                    .HasColumnName("BlockedFileName");

                b.Property<string>("DetectionId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("DetectionId");

                b.Property<string>("LayerText")
                    .HasColumnType("TEXT")
                    .HasColumnName("LayerText");

                b.Property<string>("ProtectionTechnique")
                    .HasColumnType("TEXT")
                    .HasColumnName("ProtectionTechnique");

                // This Url is a column of Notifications and has no link to the Url of the
                // EventProperties group in AmplitudeEvents.
                b.Property<string>("Url")
                    .HasColumnType("TEXT")
                    .HasColumnName("Url");

                b.HasDiscriminator().HasValue("ExploitBlockedNotification");
            });

        // IrisNotification maps Audience, Campaign, Content and Type without HasColumnName, so
        // their columns take the property names by convention. Renaming one of these properties
        // would rename its column in the next migration.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.IrisNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<string>("Audience")
                    .HasColumnType("TEXT");

                b.Property<string>("Campaign")
                    .HasColumnType("TEXT");

                b.Property<string>("Category")
                    .HasColumnType("TEXT")
                    .HasColumnName("Category");

                b.Property<string>("Content")
                    .HasColumnType("TEXT");

                b.Property<string>("ExperimentId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ExperimentId");

                // TargetId is an int in the CLR type, but its column stays nullable in the shared
                // table because other notification types store no value there.
                b.Property<int>("TargetId")
                    .HasColumnType("INTEGER")
                    .HasColumnName("TargetId");

                // This Type column holds a string and is separate from the int NotificationType
                // column that every notification carries.
                b.Property<string>("Type")
                    .HasColumnType("TEXT");

                b.Property<string>("Variant")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("Variant");

                b.HasDiscriminator().HasValue("IrisNotification");
            });

        // LicenseExpiredNotification shares ExperimentId and Variant with the Iris,
        // SecurityAdvisor and TrialLifecycle notifications, and TimeRemaining with
        // AutoRenewalFailed. AutoRenewEnabled and IsTrial are its own columns.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.LicenseExpiredNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<bool>("AutoRenewEnabled")
                    .HasColumnType("INTEGER")
                    .HasColumnName("AutoRenewEnabled");

                b.Property<string>("ExperimentId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ExperimentId");

                b.Property<bool>("IsTrial")
                    .HasColumnType("INTEGER")
                    .HasColumnName("IsTrial");

                b.Property<TimeSpan>("TimeRemaining")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("TimeRemaining");

                b.Property<string>("Variant")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("Variant");

                b.HasDiscriminator().HasValue("LicenseExpiredNotification");
            });

        // MassUnquarantineCompletedNotification adds no column, only a discriminator value, so its
        // rows use just the RawNotification columns. The same holds for the ProtectionDisabled,
        // ScanNewDownloads, ScanReminder, TrialReset, Update, VpnReconnectFromPause, WelcomeToMb5
        // and WhatsNew notifications below.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.HasDiscriminator().HasValue("MassUnquarantineCompletedNotification");
            });

        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MwacActionPromptedNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                // MessageId is one INTEGER column shared by four types. The Mwac and
                // RtpActionPrompted notifications declare it uint, while the Amsi and
                // BlockedDriver prompt types declare it ulong. Each row is read through the CLR
                // type its discriminator selects.
                b.Property<uint>("MessageId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("MessageId");

                b.Property<string>("ObjectName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ObjectName");

                // RuleId is shared by this type, the three RtpActionPrompted types and the three
                // RtpThreat types.
                b.Property<int>("RuleId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("RuleId");

                b.Property<string>("ThreatName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ThreatName");

                b.HasDiscriminator().HasValue("MwacActionPromptedNotification");
            });

        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ProtectionDisabledNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.HasDiscriminator().HasValue("ProtectionDisabledNotification");
            });

        // QuarantineItemAddedNotification adds ObjectPath and QuarantineItemId as its own columns
        // and reuses the shared DetectionId, ThreatId and ThreatName columns.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.QuarantineItemAddedNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<string>("DetectionId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("DetectionId");

                b.Property<string>("ObjectPath")
                    .HasColumnType("TEXT")
                    .HasColumnName("ObjectPath");

                b.Property<string>("QuarantineItemId")
                    .HasColumnType("TEXT")
                    .HasColumnName("QuarantineItemId");

                // ThreatId is shared with the three RtpActionPrompted types and the three
                // RtpThreat types.
                b.Property<int>("ThreatId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("ThreatId");

                b.Property<string>("ThreatName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ThreatName");

                b.HasDiscriminator().HasValue("QuarantineItemAddedNotification");
            });

        // RebootNotification adds only IsSnoozable, a bool column that no other type maps.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RebootNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<bool>("IsSnoozable")
                    .HasColumnType("INTEGER")
                    .HasColumnName("IsSnoozable");

                b.HasDiscriminator().HasValue("RebootNotification");
            });

        // RtpActionPromptedAmsiNotification adds eight properties, all on shared columns.
        // EventParameters and ThreatType are also mapped by the BlockedDriver prompt type and by
        // the Amsi and BlockedDriver threat types. PromptOptions is also mapped only by the
        // BlockedDriver prompt type.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedAmsiNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<string>("EventParameters")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("EventParameters");

                b.Property<ulong>("MessageId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("MessageId");

                b.Property<string>("ObjectName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ObjectName");

                b.Property<int>("PromptOptions")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("PromptOptions");

                b.Property<int>("RuleId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("RuleId");

                b.Property<int>("ThreatId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("ThreatId");

                b.Property<string>("ThreatName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ThreatName");

                b.Property<int>("ThreatType")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("ThreatType");

                b.HasDiscriminator().HasValue("RtpActionPromptedAmsiNotification");
            });

        // Same eight properties, types and columns as the Amsi prompt type above. In a stored row,
        // only the Discriminator value separates the two kinds.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedBlockedDriverNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<string>("EventParameters")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("EventParameters");

                b.Property<ulong>("MessageId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("MessageId");

                b.Property<string>("ObjectName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ObjectName");

                b.Property<int>("PromptOptions")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("PromptOptions");

                b.Property<int>("RuleId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("RuleId");

                b.Property<int>("ThreatId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("ThreatId");

                b.Property<string>("ThreatName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ThreatName");

                b.Property<int>("ThreatType")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("ThreatType");

                b.HasDiscriminator().HasValue("RtpActionPromptedBlockedDriverNotification");
            });

        // RtpActionPromptedNotification maps five of the prompt columns, leaving out
        // EventParameters, PromptOptions and ThreatType. It declares MessageId as uint, where the
        // Amsi and BlockedDriver prompt types use ulong.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<uint>("MessageId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("MessageId");

                b.Property<string>("ObjectName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ObjectName");

                b.Property<int>("RuleId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("RuleId");

                b.Property<int>("ThreatId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("ThreatId");

                b.Property<string>("ThreatName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ThreatName");

                b.HasDiscriminator().HasValue("RtpActionPromptedNotification");
            });

        // RtpThreatAmsiNotification maps DetectionId and EventParameters plus the shared
        // ObjectName, RuleId, ThreatId, ThreatName and ThreatType columns, and has no column of
        // its own.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpThreatAmsiNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<string>("DetectionId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("DetectionId");

                b.Property<string>("EventParameters")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("EventParameters");

                b.Property<string>("ObjectName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ObjectName");

                b.Property<int>("RuleId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("RuleId");

                b.Property<int>("ThreatId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("ThreatId");

                b.Property<string>("ThreatName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ThreatName");

                b.Property<int>("ThreatType")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("ThreatType");

                b.HasDiscriminator().HasValue("RtpThreatAmsiNotification");
            });

        // Same seven properties and columns as RtpThreatAmsiNotification; only the Discriminator
        // distinguishes their rows.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpThreatBlockedDriverNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<string>("DetectionId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("DetectionId");

                b.Property<string>("EventParameters")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("EventParameters");

                b.Property<string>("ObjectName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ObjectName");

                b.Property<int>("RuleId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("RuleId");

                b.Property<int>("ThreatId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("ThreatId");

                b.Property<string>("ThreatName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ThreatName");

                b.Property<int>("ThreatType")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("ThreatType");

                b.HasDiscriminator().HasValue("RtpThreatBlockedDriverNotification");
            });

        // RtpThreatNotification keeps DetectionId and the shared ObjectName, RuleId, ThreatId and
        // ThreatName columns, without EventParameters and ThreatType.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpThreatNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<string>("DetectionId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("DetectionId");

                b.Property<string>("ObjectName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ObjectName");

                b.Property<int>("RuleId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("RuleId");

                b.Property<int>("ThreatId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("ThreatId");

                b.Property<string>("ThreatName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ThreatName");

                b.HasDiscriminator().HasValue("RtpThreatNotification");
            });

        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanNewDownloadsNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.HasDiscriminator().HasValue("ScanNewDownloadsNotification");
            });

        // ScanNotification adds three bool flags, AutoClean, HasDetections and PupOrPumOnly. Each
        // is stored as 0 or 1 on scan rows and is nullable for rows of other types.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<bool>("AutoClean")
                    .HasColumnType("INTEGER")
                    .HasColumnName("AutoClean");

                b.Property<bool>("HasDetections")
                    .HasColumnType("INTEGER")
                    .HasColumnName("HasDetections");

                b.Property<bool>("PupOrPumOnly")
                    .HasColumnType("INTEGER")
                    .HasColumnName("PupOrPumOnly");

                b.HasDiscriminator().HasValue("ScanNotification");
            });

        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanReminderNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.HasDiscriminator().HasValue("ScanReminderNotification");
            });

        // SecurityAdvisorNotification adds nothing but the shared ExperimentId and Variant
        // columns.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SecurityAdvisorNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<string>("ExperimentId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ExperimentId");

                b.Property<string>("Variant")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("Variant");

                b.HasDiscriminator().HasValue("SecurityAdvisorNotification");
            });

        // SupportToolNotification adds DisplayWhenUiVisible, a bool column that no other type
        // maps.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SupportToolNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<bool>("DisplayWhenUiVisible")
                    .HasColumnType("INTEGER")
                    .HasColumnName("DisplayWhenUiVisible");

                b.HasDiscriminator().HasValue("SupportToolNotification");
            });

        // TrialLifecycleNotification adds its own LifecycleNotificationType int column and reuses
        // the shared ExperimentId and Variant columns.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.TrialLifecycleNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<string>("ExperimentId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ExperimentId");

                b.Property<int>("LifecycleNotificationType")
                    .HasColumnType("INTEGER")
                    .HasColumnName("LifecycleNotificationType");

                b.Property<string>("Variant")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("Variant");

                b.HasDiscriminator().HasValue("TrialLifecycleNotification");
            });

        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.TrialResetNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.HasDiscriminator().HasValue("TrialResetNotification");
            });

        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.UpdateNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.HasDiscriminator().HasValue("UpdateNotification");
            });

        // VpnAutoConnectNotification adds AutoConnectReason, stored as its int value.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnAutoConnectNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<int>("AutoConnectReason")
                    .HasColumnType("INTEGER")
                    .HasColumnName("AutoConnectReason");

                b.HasDiscriminator().HasValue("VpnAutoConnectNotification");
            });

        // VpnConnectionNotification adds ConnectionState, stored as its int value.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnConnectionNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<int>("ConnectionState")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ConnectionState");

                b.HasDiscriminator().HasValue("VpnConnectionNotification");
            });

        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnReconnectFromPauseNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.HasDiscriminator().HasValue("VpnReconnectFromPauseNotification");
            });

        // WebsiteBlockedNotification adds nine columns of its own and shares only DetectionId.
        // Domain, IpAddress, Port and ProcessPath are kept as separate columns rather than one
        // combined value.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WebsiteBlockedNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<string>("BlockListName")
                    .HasColumnType("TEXT")
                    .HasColumnName("BlockListName");

                b.Property<string>("DetectionId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("DetectionId");

                // Direction and Disposition are bool here and stored as 0 or 1. The string
                // Direction in the EventProperties group lives in AmplitudeEvents and is
                // unrelated.
                b.Property<bool>("Direction")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Direction");

                b.Property<bool>("Disposition")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Disposition");

                b.Property<string>("Domain")
                    .HasColumnType("TEXT")
                    .HasColumnName("Domain");

                b.Property<string>("IpAddress")
                    .HasColumnType("TEXT")
                    .HasColumnName("IpAddress");

                b.Property<int>("Port")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Port");

                b.Property<string>("ProcessPath")
                    .HasColumnType("TEXT")
                    .HasColumnName("ProcessPath");

                b.Property<bool>("ReportOnly")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ReportOnly");

                b.Property<int>("ThreatCategory")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ThreatCategory");

                b.HasDiscriminator().HasValue("WebsiteBlockedNotification");
            });

        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WelcomeToMb5Notification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.HasDiscriminator().HasValue("WelcomeToMb5Notification");
            });

        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WhatsNewNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.HasDiscriminator().HasValue("WhatsNewNotification");
            });

        // Second AdvisorHistory block. Each OwnsOne embeds one AdvisorItemState in the
        // AdvisorHistory table itself, with columns named navigation, underscore, property, such
        // as AdsLockScreen_Ignored and AdsLockScreen_State. The 23 navigations therefore add 46
        // columns to every history row.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
            {
                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "AdsLockScreen", b1 =>
                    {
                        // AdvisorHistoryID is both the owned state's key and its foreign key to
                        // the owner. In the shared table it maps onto the owner's ID column, so it
                        // adds no column of its own.
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        // Keying the state by its owner's ID makes the link strictly one-to-one:
                        // one AdsLockScreen state per history row.
                        b1.HasKey("AdvisorHistoryID");

                        // ToTable names the owner's table, which places the state's columns in
                        // AdvisorHistory rather than in a separate table.
                        b1.ToTable("AdvisorHistory");

                        // WithOwner with this foreign key ties the state to the AdvisorHistory
                        // that contains it. The state is saved, loaded and deleted together with
                        // its owner.
                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                // AdsStartMenu repeats the same three-property pattern as every other item state;
                // only the navigation name, and so the column prefix, changes.
                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "AdsStartMenu", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "AntiVirusPrograms", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                // This BrowserGuard is a navigation of AdvisorHistory, with columns
                // BrowserGuard_Ignored and BrowserGuard_State. It has no tie to the BrowserGuard
                // table that holds BrowserGuardDetectionCount rows.
                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "BrowserGuard", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "BruteForceProtection", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                // Navigation names become column prefixes unchanged, so DFPScan yields
                // DFPScan_Ignored and DFPScan_State with the casing kept.
                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "DFPScan", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "DeviceUptime", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "ExploitProtection", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "Firewall", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "IDTPActivation", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "MBAutoUpdates", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "MalwareProtection", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "RansomwareProtection", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "RecentScans", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "ScheduledScans", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "StartupImpact", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "TailoredExperiences", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "TamperProtection", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "UACSettings", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "WebProtection", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "Wifi", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "WindowsAdvertisingID", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                // WindowsUpdates is the last of the 23 states. Adding another needs a new OwnsOne
                // here, a matching required navigation below, and a migration that adds its two
                // columns.
                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "WindowsUpdates", b1 =>
                    {
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                // IsRequired on each owned navigation makes the dependent always present. Its
                // Ignored and State columns are created NOT NULL, and every AdvisorHistory row
                // loads with all 23 states non-null.
                b.Navigation("AdsLockScreen")
                    .IsRequired();

                b.Navigation("AdsStartMenu")
                    .IsRequired();

                b.Navigation("AntiVirusPrograms")
                    .IsRequired();

                b.Navigation("BrowserGuard")
                    .IsRequired();

                b.Navigation("BruteForceProtection")
                    .IsRequired();

                b.Navigation("DFPScan")
                    .IsRequired();

                b.Navigation("DeviceUptime")
                    .IsRequired();

                b.Navigation("ExploitProtection")
                    .IsRequired();

                b.Navigation("Firewall")
                    .IsRequired();

                b.Navigation("IDTPActivation")
                    .IsRequired();

                b.Navigation("MBAutoUpdates")
                    .IsRequired();

                b.Navigation("MalwareProtection")
                    .IsRequired();

                b.Navigation("RansomwareProtection")
                    .IsRequired();

                b.Navigation("RecentScans")
                    .IsRequired();

                b.Navigation("ScheduledScans")
                    .IsRequired();

                b.Navigation("StartupImpact")
                    .IsRequired();

                b.Navigation("TailoredExperiences")
                    .IsRequired();

                b.Navigation("TamperProtection")
                    .IsRequired();

                b.Navigation("UACSettings")
                    .IsRequired();

                b.Navigation("WebProtection")
                    .IsRequired();

                b.Navigation("Wifi")
                    .IsRequired();

                b.Navigation("WindowsAdvertisingID")
                    .IsRequired();

                b.Navigation("WindowsUpdates")
                    .IsRequired();
            });

        // Second AmplitudeEvent block. EventProperties and UserProperties are split into
        // AmplitudeEvents the same way as the advisor states, so each property below becomes a
        // column prefixed EventProperties_ or UserProperties_. The three columns Up adds come from
        // Spotlight in the first group and from ActualSpotlight and Architecture in the second.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
            {
                b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeEventProperties", "EventProperties", b1 =>
                    {
                        // AmplitudeEventID is the group's key and foreign key, and maps onto the
                        // owner's ID column, so it adds no column.
                        b1.Property<Guid>("AmplitudeEventID")
                            .HasColumnType("TEXT");

                        // Every event property is a string, including ones named like numbers or
                        // flags such as DaysRemaining, ThreatsFound or IsFirstActivation. They are
                        // stored as TEXT exactly as written, and any parsing is left to the code
                        // that reads them.
                        b1.Property<string>("Action")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "action");

                        b1.Property<string>("ActionFilter")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "actionFilter");

                        b1.Property<string>("Audience")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "audience");

                        b1.Property<string>("Campaign")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "campaign");

                        b1.Property<string>("Category")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "category");

                        b1.Property<string>("Content")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "content");

                        b1.Property<string>("CtaName")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "cta_name");

                        b1.Property<string>("DaysRemaining")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "days_remaining");

                        b1.Property<string>("DaysSincePurchase")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "daysSincePurchase");

                        b1.Property<string>("Direction")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "direction");

                        b1.Property<string>("DirectionFilter")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "directionFilter");

                        b1.Property<string>("Duration")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "duration");

                        b1.Property<string>("ExperimentId")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "experimentId");

                        b1.Property<string>("IdtpStatus")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "idtpStatus");

                        b1.Property<string>("IsFirstActivation")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "isFirstActivation");

                        b1.Property<string>("ItemsFilter")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "itemsFilter");

                        b1.Property<string>("Page")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "page");

                        b1.Property<string>("Reason")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "reason");

                        b1.Property<string>("ScanTrigger")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "scanTrigger");

                        b1.Property<string>("ScanType")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "scanType");

                        b1.Property<string>("Source")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "source");

                        // Spotlight is the event property this migration adds. Its values go to
                        // the EventProperties_Spotlight column from Up, and events stored before
                        // Up read it as null.
                        b1.Property<string>("Spotlight")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "spotlight");

                        b1.Property<string>("ThreatsFound")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "threatsFound");

                        b1.Property<string>("ThreatsQuarantined")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "threatsQuarantined");

                        b1.Property<string>("Type")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "type");

                        b1.Property<string>("Url")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "url");

                        b1.Property<string>("Variant")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "variant");

                        b1.Property<string>("WhatsNewVersion")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "whatsNewVersion");

                        b1.HasKey("AmplitudeEventID");

                        b1.ToTable("AmplitudeEvents");

                        // The annotation on the group itself records event_properties. Like the
                        // property annotations, it leaves the EventProperties_ column prefix
                        // unchanged.
                        b1.HasAnnotation("Relational:JsonPropertyName", "event_properties");

                        // WithOwner ties the group one-to-one to its event, so the group is
                        // inserted, loaded and removed together with that AmplitudeEvent row.
                        b1.WithOwner()
                            .HasForeignKey("AmplitudeEventID");
                    });

                // UserProperties holds properties named for license state, partners, the advisor
                // and settings. All of them are string or bool? and map to nullable columns of
                // AmplitudeEvents.
                b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeUserProperties", "UserProperties", b1 =>
                    {
                        b1.Property<Guid>("AmplitudeEventID")
                            .HasColumnType("TEXT");

                        // ActualSpotlight is stored in UserProperties_ActualSpotlight, one of the
                        // columns Up adds; rows older than Up read it as null.
                        b1.Property<string>("ActualSpotlight")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "ActualSpotlight");

                        b1.Property<string>("AdvisorIgnoredIssues")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "AdvisorIgnoredIssues");

                        b1.Property<string>("AdvisorOpenIssues")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "AdvisorOpenIssues");

                        b1.Property<string>("AdvisorResolvedIssues")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "AdvisorResolvedIssues");

                        b1.Property<string>("AdvisorScore")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "AdvisorScore");

                        b1.Property<string>("AdvisorStatus")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "AdvisorStatus");

                        b1.Property<string>("AffiliateId")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "AffiliateId");

                        // AntiVirus carries the annotation name AV, while its column follows the
                        // property name: UserProperties_AntiVirus.
                        b1.Property<string>("AntiVirus")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "AV");

                        // Architecture is stored in UserProperties_Architecture, the first column
                        // added by Up.
                        b1.Property<string>("Architecture")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "Architecture");

                        b1.Property<string>("DeviceName")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "DeviceName");

                        b1.Property<string>("InstallationToken")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "InstallationToken");

                        b1.Property<string>("LicenseStatePremium")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "LicenseStatePremium");

                        b1.Property<string>("LicenseStatePrivacy")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "LicenseStatePrivacy");

                        b1.Property<string>("PartnerId")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "PartnerId");

                        b1.Property<string>("PartnerName")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "PartnerName");

                        b1.Property<string>("RemoteDesktopPrograms")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "RemoteDesktopPrograms");

                        // Settings flags are bool?, so NULL is a third state distinct from false.
                        // The column is UserProperties_SettingsAutoUpdateEnabled, not the
                        // annotation name "Settings: AutoUpdate".
                        b1.Property<bool?>("SettingsAutoUpdateEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: AutoUpdate");

                        b1.Property<bool?>("SettingsBetaUpdatesEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: BetaUpdates");

                        b1.Property<string>("SettingsDisplayTheme")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: DisplayTheme");

                        b1.Property<bool?>("SettingsEnhancedLoggingEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: EnhancedLogging");

                        b1.Property<string>("SettingsLanguage")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: Language");

                        // The annotation swaps the word order ("Settings: ScanManualPerformance"),
                        // but the column still follows the property name:
                        // UserProperties_SettingsManualScanPerformance.
                        b1.Property<string>("SettingsManualScanPerformance")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: ScanManualPerformance");

                        b1.Property<bool?>("SettingsNotificationAEThreatBlocked")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationAEThreatBlocked");

                        b1.Property<bool?>("SettingsNotificationARWAutoQuarantined")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationARWAutoQuarantined");

                        b1.Property<bool?>("SettingsNotificationAdvisorEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationAdvisor");

                        b1.Property<string>("SettingsNotificationCloseAfterInterval")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationCloseAfter");

                        b1.Property<bool?>("SettingsNotificationMonthlySecuritySummaryEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationMonthlySecuritySummary");

                        // The property name SettingsNotificationNotificationMWACThreatBlocked,
                        // with its doubled word, is also the column suffix, while its annotation
                        // name has the word once.
                        b1.Property<bool?>("SettingsNotificationNotificationMWACThreatBlocked")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationMWACThreatBlocked");

                        b1.Property<bool?>("SettingsNotificationPlayModeEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationPlayMode");

                        b1.Property<bool?>("SettingsNotificationPromotionalMessagesEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationPromotionalMessages");

                        b1.Property<bool?>("SettingsNotificationRTPAutoQuarantined")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationRTPAutoQuarantined");

                        b1.Property<bool?>("SettingsNotificationRTPOffEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationRTPOff");

                        b1.Property<bool?>("SettingsNotificationScanCompleteNoThreats")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanCompleteNoThreats");

                        b1.Property<bool?>("SettingsNotificationScanHasNotRunEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanHasNotRun");

                        // Interval-like settings such as this one and
                        // SettingsNotificationCloseAfterInterval are strings, not TimeSpan, so
                        // they are stored as TEXT exactly as written.
                        b1.Property<string>("SettingsNotificationScanNewFilesDownloadsRemindMeInInterval")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanNewFilesDownloadsRemindMeIn");

                        b1.Property<string>("SettingsNotificationScanReminderDays")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanReminderDays");

                        b1.Property<bool?>("SettingsNotificationScanReminderDownloads")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanReminderDownloads");

                        b1.Property<bool?>("SettingsNotificationVPN")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationVPN");

                        b1.Property<bool?>("SettingsNotificationWhatsNewEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationWhatsNew");

                        b1.Property<bool?>("SettingsProxyServerEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: ProxyServer");

                        b1.Property<bool?>("SettingsRegisterWindowsSecurityCenterEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: RegisterWindowsSecurityCenter");

                        b1.Property<bool?>("SettingsRtpAdvancedProtectionEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: RtpAdvancedProtection");

                        b1.Property<bool?>("SettingsRtpAutoQuarantineEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: RtpAutoQuarantine");

                        b1.Property<bool?>("SettingsRtpAutoUnquarantineFalsePositiveEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: RtpAutoUnquarantineFalsePositive");

                        b1.Property<bool?>("SettingsRtpBlockMaliciousAttachmentsEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: RtpBlockMaliciousAttachments");

                        b1.Property<bool?>("SettingsRtpBruteForceProtectionEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: RtpBruteForceProtection");

                        b1.Property<bool?>("SettingsRtpExploitProtectionEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: RtpExploitProtection");

                        b1.Property<bool?>("SettingsRtpMalwareAndPupProtectionEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: RtpMalwareAndPupProtection");

                        b1.Property<bool?>("SettingsRtpRansomwareProtectionEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: RtpRansomwareProtection");

                        b1.Property<bool?>("SettingsRtpTamperProtectionEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: RtpTamperProtection");

                        b1.Property<bool?>("SettingsRtpWebProtectionEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: RtpWebProtection");

                        b1.Property<bool?>("SettingsScanAiDetectionsEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: ScanAIDetections");

                        b1.Property<bool?>("SettingsScanArchivesEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: ScanArchives");

                        b1.Property<string>("SettingsScanDetectionsPums")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: ScanDetectionsPums");

                        b1.Property<string>("SettingsScanDetectionsPups")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: ScanDetectionsPups");

                        b1.Property<bool?>("SettingsScanForRootkitsEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: ScanForRootkits");

                        b1.Property<bool?>("SettingsScanFromContextMenuEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: ScanFromContextMenu");

                        b1.Property<bool?>("SettingsSelfProtectionModuleEarlyStartEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: SelfProtectionModuleEarlyStart");

                        b1.Property<bool?>("SettingsSelfProtectionModuleEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: SelfProtectionModule");

                        b1.Property<bool?>("SettingsStartupRtpDelayEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: StartupRtpDelay");

                        b1.Property<bool?>("SettingsThreatIntelligenceEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: ThreatIntelligence");

                        b1.Property<string>("SettingsThreatIntelligencePeriod")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: ThreatIntelligencePeriod");

                        // SettingsThreatStatisticsTelemetryUsageEnabled sits under the annotation
                        // name "Settings: ThreatStatisticsAndUsageTelemetry". Raw SQL must use the
                        // property name with the UserProperties_ prefix.
                        b1.Property<bool?>("SettingsThreatStatisticsTelemetryUsageEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: ThreatStatisticsAndUsageTelemetry");

                        b1.Property<bool?>("SettingsWindowsStartupLaunchBackgroundEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: WindowsStartupLaunchBackground");

                        b1.HasKey("AmplitudeEventID");

                        b1.ToTable("AmplitudeEvents");

                        // As with event_properties, user_properties is an annotation on the group
                        // and does not change the UserProperties_ prefix.
                        b1.HasAnnotation("Relational:JsonPropertyName", "user_properties");

                        b1.WithOwner()
                            .HasForeignKey("AmplitudeEventID");
                    });

                // Both groups are required navigations. Every property in them is nullable, so EF
                // could not otherwise tell an absent group from one whose columns are all NULL.
                // Marking them required means each event always loads with both objects present.
                b.Navigation("EventProperties")
                    .IsRequired();

                // UserProperties is required like EventProperties. An event whose UserProperties
                // columns are all NULL still loads a UserProperties object with every property
                // null.
                b.Navigation("UserProperties")
                    .IsRequired();
            });
#pragma warning restore 612, 618
    }
}
