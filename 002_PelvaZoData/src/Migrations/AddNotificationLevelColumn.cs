/*
 * Schema migration for an EF Core context whose columns use INTEGER, TEXT and REAL types. Up adds
 * a nullable NotificationLevel INTEGER column to the Notifications table, and Down removes it
 * again. BuildTargetModel describes the whole entity model as it stands once this step is applied.
 * EF Core reads that description from the migration, not from the live context, when it compares
 * this point in the schema with later changes. The migrations runner calls Up or Down in the order
 * given by the id in the Migration attribute.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
#nullable disable
namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20260930092118_AddNotificationLevelColumn")]
    public class AddNotificationLevelColumn : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is added with nullable: true and no default value, so every row already
            // in Notifications gets NULL here. That covers rows of every notification type. It has
            // to stay nullable because the whole notification hierarchy shares this one table, as
            // the table-per-hierarchy mapping further down shows. Only WebsiteBlockedNotification
            // maps a property to this column, so rows of all other types never fill it.
            migrationBuilder.AddColumn<int>(
                name: "NotificationLevel",
                table: "Notifications",
                type: "INTEGER",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up by removing the same column from the same table, so the two methods stay
            // symmetric. Any NotificationLevel values written since Up ran are lost. Running Up
            // again afterwards brings the column back with NULL in every row.
            migrationBuilder.DropColumn(
                name: "NotificationLevel",
                table: "Notifications");
        }
        /// <summary>
        /// Rebuilds the full model that matches the schema after this migration, naming each entity
        /// by its full type name as a string rather than by CLR type. Configuration comes in two
        /// passes. First come each entity's properties, keys, indexes, seed data and discriminator
        /// values. Then, from the second WebcamAccessEvent block on, come relationships and owned
        /// types, which refer back to entities already declared. If this description is edited
        /// without a matching schema change, the next migration would be diffed against a baseline
        /// that no longer matches the database.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Records an EF Core version string as a model annotation. It does not change any
            // table or column.
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.8");

            // WebcamAccessApp has a database-generated int key and a bool Alert flag. App and
            // InstallLocation carry IsRequired, so they become NOT NULL columns. String properties
            // without IsRequired elsewhere in this model map to nullable columns, in line with the
            // file's disabled nullable context.
            modelBuilder.Entity("PelvaZo.Core.Models.WebcamAccessApp", b =>
                {
                    // An int key with ValueGeneratedOnAdd is assigned by the database on insert. A
                    // new WebcamAccessApp is saved with Id 0 and holds the stored value after the
                    // save. The same applies to the other int and long keys in this model.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // A bool property in an INTEGER column is stored as 0 for false and 1 for
                    // true. Every bool property in this model is mapped the same way.
                    b.Property<bool>("Alert")
                        .HasColumnType("INTEGER");

                    b.Property<string>("App")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("InstallLocation")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // The null second argument is the schema name, so the table takes the
                    // database's default schema. Each ToTable call in the first pass uses the same
                    // pattern.
                    b.ToTable("WebcamAccessApps", (string)null);
                });

            modelBuilder.Entity("PelvaZo.Core.Models.WebcamAccessEvent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // DateTime values, here and in every other DateTime property of this model,
                    // are stored in TEXT columns. Range filters and ordering written in SQL
                    // therefore work on the stored text form.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("TEXT");

                    // WebcamAccessAppId is the foreign key column for the relationship configured
                    // in the second pass. Through that relationship, each event belongs to exactly
                    // one app.
                    b.Property<int>("WebcamAccessAppId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // The index on Timestamp alone serves lookups or ordering by time across all
                    // apps. The composite index below serves queries that first fix one app and
                    // then range over or sort by time, for example all events of app 3 after a
                    // given moment. The composite index cannot replace the single one for
                    // time-only queries, because Timestamp is its second column.
                    b.HasIndex("Timestamp");

                    b.HasIndex("WebcamAccessAppId", "Timestamp");

                    b.ToTable("WebcamAccessEvents", (string)null);
                });

            // The entity name and the table name differ here: rows of BrowserGuardDetectionCount
            // live in a table called BrowserGuard. SQL written against this data has to use the
            // table name given in ToTable.
            modelBuilder.Entity("PelvaZo.Services.BrowserGuardDetectionCount", b =>
                {
                    b.Property<long>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // The four counters are uint in the model and are stored in INTEGER columns.
                    // Each counter is non-nullable, so every row carries all four.
                    b.Property<uint>("AdsTrackers")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AdsTrackers");

                    b.Property<uint>("Malware")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Malware");

                    b.Property<uint>("Scams")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Scams");

                    // TimeStamp is the only time value in each counter row. The table has no
                    // index, so lookups by time scan every row.
                    b.Property<DateTime>("TimeStamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeStamp");

                    b.Property<uint>("UserBlocks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("UserBlocks");

                    b.HasKey("ID");

                    b.ToTable("BrowserGuard", (string)null);
                });

            // ControllerConfigurationState has a Guid key, two 0-or-1 flags and an int Type. No
            // index or uniqueness rule on Type is declared, so several rows may share the same
            // Type.
            modelBuilder.Entity("PelvaZo.Services.Dto.ControllerConfigurationState", b =>
                {
                    // A Guid key with ValueGeneratedOnAdd is stored as TEXT. When it is left empty
                    // on a new entity, EF Core fills it in on the client before the INSERT, rather
                    // than having the database assign it. Every Guid key in this model behaves
                    // this way.
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Initialized")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Initialized");

                    b.Property<bool>("IsLicensed")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsLicensed");

                    b.Property<int>("Type")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Type");

                    b.HasKey("ID");

                    b.ToTable("ControllerConfigurationStates", (string)null);
                });

            // Only the key, ChangedItemType and Timestamp are declared for AdvisorHistory in this
            // pass. The many per-area state columns of the same table come from the owned types
            // configured in the second pass, which place their columns into this AdvisorHistory
            // table.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // ChangedItemType is stored as a plain int. The schema does not check that it
                    // matches any particular set of values.
                    b.Property<int>("ChangedItemType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ChangedItemType");

                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("Timestamp");

                    b.HasKey("ID");

                    b.ToTable("AdvisorHistory", (string)null);
                });

            // Each string property of this event entity pairs a column name with a snake-case JSON
            // property name. The JSON names do not change the table, whose columns are set by
            // HasColumnName. All string properties here are optional, so a row may hold NULL in
            // any of them, and only ID and Timestamp are always present.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("AppVersion")
                        .HasColumnType("TEXT")
                        .HasColumnName("AppVersion")
                        .HasJsonPropertyName("app_version");

                    b.Property<string>("DeviceId")
                        .HasColumnType("TEXT")
                        .HasColumnName("DeviceId")
                        .HasJsonPropertyName("device_id");

                    // EventProperties and UserProperties are plain strings, stored in columns
                    // named EventPropertiesJson and UserPropertiesJson. Any structure they carry
                    // is serialized text that the database neither parses nor validates.
                    b.Property<string>("EventProperties")
                        .HasColumnType("TEXT")
                        .HasColumnName("EventPropertiesJson")
                        .HasJsonPropertyName("event_properties");

                    b.Property<string>("EventType")
                        .HasColumnType("TEXT")
                        .HasColumnName("EventType")
                        .HasJsonPropertyName("event_type");

                    b.Property<string>("Language")
                        .HasColumnType("TEXT")
                        .HasColumnName("Language")
                        .HasJsonPropertyName("language");

                    b.Property<string>("OSVersion")
                        .HasColumnType("TEXT")
                        .HasColumnName("OSVersion")
                        .HasJsonPropertyName("os_version");

                    b.Property<string>("Platform")
                        .HasColumnType("TEXT")
                        .HasColumnName("Platform")
                        .HasJsonPropertyName("platform");

                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("Timestamp");

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT")
                        .HasColumnName("UserId")
                        .HasJsonPropertyName("user_id");

                    b.Property<string>("UserProperties")
                        .HasColumnType("TEXT")
                        .HasColumnName("UserPropertiesJson")
                        .HasJsonPropertyName("user_properties");

                    b.HasKey("ID");

                    b.ToTable("AmplitudeEvents", (string)null);
                });

            // MonthlySummaryReport stores one computed summary per year and month, with a Guid
            // key, a ComputedAt time and four int counters. Uniqueness is enforced by the index
            // declared below.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.MonthlySummaryReport", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("Id");

                    b.Property<DateTime>("ComputedAt")
                        .HasColumnType("TEXT")
                        .HasColumnName("ComputedAt");

                    b.Property<int>("FilesScanned")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FilesScanned");

                    b.Property<int>("IssuesResolved")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IssuesResolved");

                    b.Property<int>("ItemsQuarantined")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ItemsQuarantined");

                    // Neither Year nor Month carries a range check in the schema. Any int is
                    // accepted, so a Month of 13 or 0 would be stored as given.
                    b.Property<int>("Month")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Month");

                    b.Property<int>("ThreatsDetected")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ThreatsDetected");

                    b.Property<int>("Year")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Year");

                    b.HasKey("Id");

                    // The unique index on (Year, Month) allows at most one report for each pair.
                    // Saving a second row with the same Year and Month as an existing one fails
                    // with a constraint violation. Recomputing a month therefore has to change the
                    // existing row or remove it before inserting.
                    b.HasIndex("Year", "Month")
                        .IsUnique();

                    b.ToTable("MonthlySummaryReports", (string)null);
                });

            // Each entry holds a DateOnly Date and a set of int counters. Unlike
            // MonthlySummaryReports, this table has no index on Date, so the schema allows two or
            // more entries for the same day.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.StatisticalTelemetryAggregateEntry", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("Id");

                    // DateOnly is stored as TEXT holding only the calendar date. Two entries for
                    // the same day therefore have equal values in this column.
                    b.Property<DateOnly>("Date")
                        .HasColumnType("TEXT")
                        .HasColumnName("Date");

                    b.Property<int>("ExploitBlocksCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ExploitBlocksCount");

                    b.Property<int>("FilesScannedCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FilesScannedCount");

                    // The property LicenseStatePremium is stored in a column named LicenseState,
                    // with a database default of Unknown. Because a default is configured, EF Core
                    // treats the property as generated on add. When a new entry is saved with the
                    // property left null, the INSERT omits the column and the row receives
                    // Unknown, which EF Core then reads back into the entity. A non-null value is
                    // written as given.
                    b.Property<string>("LicenseStatePremium")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue("Unknown")
                        .HasColumnName("LicenseState");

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

                    // ScheduleScansCount and ScheduledScansDetectionCount differ in spelling
                    // (Schedule versus Scheduled). Both the property and column names must be used
                    // exactly as mapped.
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

                    b.HasKey("Id");

                    b.ToTable("StatisticalTelemetryAggregateEntries", (string)null);
                });

            // Holds one set of latest-activity timestamps with a Guid key. The seed data below
            // creates the single row this table starts with.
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

                    // The property is spelled LastScheduleScanTime, but its column is
                    // LastScheduledScanTime. Raw SQL must use the column spelling.
                    b.Property<DateTime>("LastScheduleScanTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("LastScheduledScanTime");

                    b.HasKey("ID");

                    b.ToTable("StatisticalTelemetryCumulativeValues", (string)null);

                    // HasData seeds exactly one row with a fixed Guid key, with all four
                    // timestamps set to the same fixed UTC time on the first day of year 1. EF
                    // Core matches seed rows by key when it compares models. Changing a seeded
                    // value therefore makes a later migration update this row, while changing the
                    // key makes it delete this row and insert a new one. Once migrations have run,
                    // readers can expect this row to exist unless something removes it.
                    b.HasData(
                        new
                        {
                            ID = new Guid("9b0ef21b-dba6-4279-a462-0390c36dc226"),
                            LastBlockTime = new DateTime(1, 1, 1, 7, 0, 0, 0, DateTimeKind.Utc),
                            LastManualScanTime = new DateTime(1, 1, 1, 7, 0, 0, 0, DateTimeKind.Utc),
                            LastScanDetectionTime = new DateTime(1, 1, 1, 7, 0, 0, 0, DateTimeKind.Utc),
                            LastScheduleScanTime = new DateTime(1, 1, 1, 7, 0, 0, 0, DateTimeKind.Utc)
                        });
                });

            // Holds a single flag, AreNotificationsViewed, beside its Guid key. No seed row is
            // defined, so the table stays empty until a row is inserted.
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

            modelBuilder.Entity("PelvaZo.Services.Dto.NotificationSettings", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Enabled")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Enabled");

                    // Interval is a TimeSpan stored as TEXT, as is TimeRemaining on the
                    // notification types below. NextDisplayTime is a DateTime, also in TEXT.
                    b.Property<TimeSpan>("Interval")
                        .HasColumnType("TEXT")
                        .HasColumnName("Interval");

                    b.Property<DateTime>("NextDisplayTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("NextDisplayTime");

                    // NotificationType is an int column with no unique index, so the schema allows
                    // several settings rows for the same type. Choosing between such rows is left
                    // to the code that reads them.
                    b.Property<int>("NotificationType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("NotificationType");

                    b.HasKey("ID");

                    b.ToTable("NotificationSettings", (string)null);
                });

            // Application and Location are both required, so an insert with either one null is
            // rejected. There is no index on Application, Location or NotificationType, so the
            // same combination can be stored more than once.
            modelBuilder.Entity("PelvaZo.Services.Dto.NotificationSuppressionApp", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Application")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Location")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("NotificationType")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("NotificationSuppressionApps", (string)null);
                });

            // RawNotification is the root of the notification hierarchy. It and every type
            // declared later with HasBaseType on it share the single Notifications table, and the
            // Discriminator column tells EF Core which CLR type to build from each row. The base
            // columns ID, Discriminator, IsRead, NotificationType, RootTelemetry and TimeStamp are
            // filled for every row. Each derived type's own columns hold NULL in rows of other
            // types.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RawNotification", b =>
                {
                    // The key is a string with no value generation, so whoever creates a
                    // notification must set ID before saving. Two notifications with the same ID
                    // collide on the primary key.
                    b.Property<string>("ID")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // The discriminator is required and limited to 55 characters in the model.
                    // Because the column type is given explicitly as TEXT, the table definition
                    // carries no length, and the limit is not a database constraint. The longest
                    // value in this model, RtpActionPromptedBlockedDriverNotification, has 42
                    // characters, and the name of any new notification type must also fit within
                    // 55.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(55)
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsRead")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsRead");

                    // This NotificationType is a base column present on every row, separate from
                    // the Discriminator. The two values are stored independently, and the schema
                    // does not tie one to the other.
                    b.Property<int>("NotificationType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("NotificationType");

                    b.Property<string>("RootTelemetry")
                        .HasColumnType("TEXT")
                        .HasColumnName("RootTelemetry");

                    b.Property<DateTime>("TimeStamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeStamp");

                    b.HasKey("ID");

                    b.ToTable("Notifications", (string)null);

                    // The base type has its own discriminator value, RawNotification, so plain
                    // base-type rows can sit beside derived ones. Each derived type below sets a
                    // value equal to its class name. A row whose Discriminator matches none of
                    // these values does not correspond to any type in this model.
                    b.HasDiscriminator<string>("Discriminator").HasValue("RawNotification");

                    // UseTphMappingStrategy states the table-per-hierarchy layout: one table for
                    // the whole hierarchy. This is why every column belonging only to a derived
                    // type must be nullable in the database even when its CLR property is a
                    // non-nullable int or bool. NotificationLevel, added in Up, is one such
                    // column.
                    b.UseTphMappingStrategy();
                });

            // OverridableSettings pairs an int Type and an Enabled flag with a free-form, nullable
            // Value string. There is no uniqueness rule on Type, so several rows may carry the
            // same Type.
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

            // ThreadId is a string key supplied by the caller, with no generated value. Saving a
            // second history for a ThreadId that already exists conflicts with the primary key, so
            // changes go through the existing row. ChatThreadJson is required and holds serialized
            // text that the database does not interpret.
            modelBuilder.Entity("PelvaZo.Services.Dto.ScamGuard.ScamGuardChatThreadHistory", b =>
                {
                    b.Property<string>("ThreadId")
                        .HasColumnType("TEXT");

                    b.Property<string>("ChatThreadJson")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("ThreadId");

                    b.ToTable("ScamGuardChatThreadHistory", (string)null);
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.TelemetrySettings", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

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

                    // Seeds one settings row with a fixed Guid key. It sets
                    // BatchTimerIntervalMinutes to 5, RequestMaxBatchCount to 1000,
                    // RequestMaxBatchSizeMB to 1, RequestMaxRetryAttempts to 5,
                    // RequestRetryIntervalSeconds to 1, RequestTimeoutSeconds to 100 and
                    // StoredEventMaxAgeDays to 30. Seed rows are matched by key, so changing one
                    // of these numbers in the model produces an update of this row in a later
                    // migration, not a second row.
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

            // UiSettings keeps a device name and window placement beside a Guid key. The schema
            // limits neither the number of rows nor which row applies.
            modelBuilder.Entity("PelvaZo.Services.Dto.UiSettings", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("DeviceName")
                        .HasColumnType("TEXT")
                        .HasColumnName("DeviceName");

                    // Window geometry values are nullable doubles stored as REAL, and
                    // WindowMaximized below is a nullable bool. NULL means no value has been
                    // saved, which is different from a stored 0 or false.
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

            // Each derived notification type below starts with HasBaseType on RawNotification and
            // ends with its own discriminator value. Its properties become extra columns of the
            // shared Notifications table.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // In this model, ValueGeneratedOnUpdateSometimes appears exactly on properties
                    // whose column name is also declared by a sibling notification type. These are
                    // DetectionId, ObjectName, ThreatName, ExperimentId, Variant, TimeRemaining,
                    // MessageId, RuleId, ThreatId, ThreatType, EventParameters, PromptOptions and
                    // ProcessPath. DetectionId, for example, is declared here and on six other
                    // types. A property that only one derived type maps carries no such marker.
                    b.Property<string>("DetectionId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("DetectionId");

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

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.AutoRenewalFailedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // TimeRemaining is declared by this type and by LicenseExpiredNotification,
                    // and both map it to the one TimeRemaining TEXT column. A row of either type
                    // reads its value from that same column.
                    b.Property<TimeSpan>("TimeRemaining")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeRemaining");

                    b.HasDiscriminator().HasValue("AutoRenewalFailedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ExploitBlockedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // AppDisplayName, BlockedFileName, LayerText, ProtectionTechnique and Url
                    // appear only on this type. They carry no shared-column marker, and their
                    // columns stay NULL in rows of every other notification type.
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

                    b.Property<string>("Url")
                        .HasColumnType("TEXT")
                        .HasColumnName("Url");

                    b.HasDiscriminator().HasValue("ExploitBlockedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.FileShredderNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // FileShredderNotification's four columns belong to it alone.
                    // ShreddedSizeBytes is a long, so byte totals beyond the int range still fit,
                    // while the file counts and the status are plain ints.
                    b.Property<int>("ShreddedFileCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ShreddedFileCount");

                    b.Property<long>("ShreddedSizeBytes")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ShreddedSizeBytes");

                    b.Property<int>("ShredderStatus")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ShredderStatus");

                    b.Property<int>("TotalFileCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("TotalFileCount");

                    b.HasDiscriminator().HasValue("FileShredderNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.FreeVPNBandwidthNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("QuotaStatus")
                        .HasColumnType("INTEGER")
                        .HasColumnName("QuotaStatus");

                    b.HasDiscriminator().HasValue("FreeVPNBandwidthNotification");
                });

            // Audience, Campaign, Content and Type have no HasColumnName, so their columns take
            // the property names as they stand. LicenseExpiredNotification maps its own properties
            // to separate IrisAudience, IrisCampaign and IrisContent columns, so the two types do
            // not share those columns. Of this type's properties, only ExperimentId and Variant
            // share columns with siblings.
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

                    b.Property<int>("TargetId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("TargetId");

                    b.Property<string>("Type")
                        .HasColumnType("TEXT");

                    b.Property<string>("Variant")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("Variant");

                    b.HasDiscriminator().HasValue("IrisNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.LicenseExpiredNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // IrisMessageId is the only int? property among the notification types, so
                    // NULL is a real model value for it. The other int and bool properties of the
                    // derived types are non-nullable in the model even though their columns admit
                    // NULL.
                    b.Property<bool>("AutoRenewEnabled")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AutoRenewEnabled");

                    b.Property<string>("ExperimentId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ExperimentId");

                    b.Property<string>("IrisAudience")
                        .HasColumnType("TEXT")
                        .HasColumnName("IrisAudience");

                    b.Property<string>("IrisCampaign")
                        .HasColumnType("TEXT")
                        .HasColumnName("IrisCampaign");

                    b.Property<string>("IrisContent")
                        .HasColumnType("TEXT")
                        .HasColumnName("IrisContent");

                    b.Property<int?>("IrisMessageId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IrisMessageId");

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

            // This type adds no properties, so its rows carry only the base columns, and the
            // discriminator value alone tells them apart. The same holds for nine other types
            // below, among them MonthlySummaryNotification, ProtectionDisabledNotification,
            // ScanReminderNotification, TrialResetNotification and UpdateNotification.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("MassUnquarantineCompletedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MonthlySummaryNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("MonthlySummaryNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MwacActionPromptedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // MessageId is a uint here and in RtpActionPromptedNotification but a ulong in
                    // the two other prompted types. All four map to the same INTEGER MessageId
                    // column, so one column holds the number for each of them, and the CLR type it
                    // is read into depends on the row's discriminator.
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

                    b.Property<string>("ThreatName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ThreatName");

                    b.HasDiscriminator().HasValue("MwacActionPromptedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.OutgoingConnectionBlockedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // FirewallAction and FirewallDirection are int columns used only by this type,
                    // as are the TEXT columns Name and Program. They remain NULL for every other
                    // notification row.
                    b.Property<int>("FirewallAction")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FirewallAction");

                    b.Property<int>("FirewallDirection")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FirewallDirection");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT")
                        .HasColumnName("Name");

                    b.Property<string>("Program")
                        .HasColumnType("TEXT")
                        .HasColumnName("Program");

                    b.HasDiscriminator().HasValue("OutgoingConnectionBlockedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ProtectionDisabledNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ProtectionDisabledNotification");
                });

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

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RebootNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("IsSnoozable")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsSnoozable");

                    b.HasDiscriminator().HasValue("RebootNotification");
                });

            // This type and RtpActionPromptedBlockedDriverNotification declare the same eight
            // properties, with the same column names and CLR types. Rows of the two differ only in
            // their discriminator value. Each of those properties is shared and so carries the
            // marker.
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

            // This type maps five of the prompted columns: MessageId as a uint, ObjectName,
            // RuleId, ThreatId and ThreatName. It leaves out EventParameters, PromptOptions and
            // ThreatType, which stay NULL in its rows.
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

            // This type and RtpThreatBlockedDriverNotification declare the same seven properties:
            // DetectionId, EventParameters, ObjectName, RuleId, ThreatId, ThreatName and
            // ThreatType. RtpThreatNotification below uses five of them, leaving out
            // EventParameters and ThreatType.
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

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // AutoClean, HasDetections and PupOrPumOnly appear only on ScanNotification.
                    // They are stored as 0 or 1, and other types leave them NULL.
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

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SecurityAdvisorNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // ExperimentId and Variant are shared by this type, IrisNotification,
                    // LicenseExpiredNotification and TrialLifecycleNotification, which all read
                    // and write the same two columns.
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

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SupportToolNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("DisplayWhenUiVisible")
                        .HasColumnType("INTEGER")
                        .HasColumnName("DisplayWhenUiVisible");

                    b.HasDiscriminator().HasValue("SupportToolNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.TrialLifecycleNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("ExperimentId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ExperimentId");

                    // LifecycleNotificationType is an int column used by this type alone, beside
                    // the shared ExperimentId and Variant.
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

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnAutoConnectNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // AutoConnectReason here and ConnectionState on VpnConnectionNotification are
                    // separate int columns, each used by one type only.
                    b.Property<int>("AutoConnectReason")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AutoConnectReason");

                    b.HasDiscriminator().HasValue("VpnAutoConnectNotification");
                });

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

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WebcamAccessNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // ProcessPath is shared with WebsiteBlockedNotification, so it carries the
                    // marker. Value has no column name and maps to a Value column of
                    // Notifications, which is distinct from the Value column of the
                    // OverridableSettings table.
                    b.Property<string>("ProcessPath")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ProcessPath");

                    b.Property<string>("Value")
                        .HasColumnType("TEXT");

                    b.HasDiscriminator().HasValue("WebcamAccessNotification");
                });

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

                    // Direction and Disposition are bools here. They have their own columns,
                    // separate from the int FirewallDirection and FirewallAction of
                    // OutgoingConnectionBlockedNotification.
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

                    // NotificationLevel is the property whose column Up adds. It is a non-nullable
                    // int in the model, while its column is nullable. WebsiteBlockedNotification
                    // rows that existed before Up ran hold NULL in it, and rows of all other types
                    // leave it NULL. No sibling declares this column, so the property carries no
                    // shared-column marker.
                    b.Property<int>("NotificationLevel")
                        .HasColumnType("INTEGER")
                        .HasColumnName("NotificationLevel");

                    b.Property<int>("Port")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Port");

                    b.Property<string>("ProcessPath")
                        .ValueGeneratedOnUpdateSometimes()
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

            // Second pass: WebcamAccessEvent is opened again to add its relationship, and EF Core
            // merges this block with the earlier one. IsRequired makes WebcamAccessAppId a
            // non-nullable foreign key. Cascade means deleting an app row also deletes all of its
            // events in the database. The inverse collection AccessEvents is registered at the end
            // of the method.
            modelBuilder.Entity("PelvaZo.Core.Models.WebcamAccessEvent", b =>
                {
                    b.HasOne("PelvaZo.Core.Models.WebcamAccessApp", "WebcamAccessApp")
                        .WithMany("AccessEvents")
                        .HasForeignKey("WebcamAccessAppId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Registers WebcamAccessApp as the reference navigation on each event, paired
                    // with the AccessEvents collection named in the WithMany call.
                    b.Navigation("WebcamAccessApp");
                });

            // Each OwnsOne call maps an AdvisorItemState under a different navigation name into
            // the owner's own table, so one AdvisorHistory row holds all of them. Without explicit
            // column names, the owned columns follow EF Core's NavigationName_PropertyName
            // pattern, for example Firewall_Ignored and Firewall_State. There are 24 navigations
            // of two columns each, adding 48 columns beside the owner's three.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
                {
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "AntiVirusPrograms", b1 =>
                        {
                            // The owned type's key AdvisorHistoryID is also its foreign key to the
                            // owner's ID. An owned state therefore has no identity of its own and
                            // is stored and removed with its AdvisorHistory row. This block
                            // repeats unchanged for every navigation below.
                            b1.Property<Guid>("AdvisorHistoryID")
                                .HasColumnType("TEXT");

                            b1.Property<bool>("Ignored")
                                .HasColumnType("INTEGER");

                            b1.Property<int>("State")
                                .HasColumnType("INTEGER");

                            b1.HasKey("AdvisorHistoryID");

                            // ToTable names the owner's own table, which keeps this owned state in
                            // the same row rather than in a separate table. Changing it in one
                            // block would move only that navigation's columns into a table of
                            // their own.
                            b1.ToTable("AdvisorHistory");

                            // WithOwner ties the shadow key back to the owning AdvisorHistory.
                            // Without it the owned columns would not link to the row that holds
                            // them.
                            b1.WithOwner()
                                .HasForeignKey("AdvisorHistoryID");
                        });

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

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "MonthlyScan", b1 =>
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

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "RemoteDesktopPrograms", b1 =>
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

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "WebcamMonitoring", b1 =>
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

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "WebcamMonitoringEnable", b1 =>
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

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "WindowsPrivacySettings", b1 =>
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

                    // All 24 owned navigations are marked required, so their columns are NOT NULL
                    // and every AdvisorHistory row carries a state for each area. A history saved
                    // with one of these navigations left null is not stored with an empty state.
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

                    b.Navigation("MonthlyScan")
                        .IsRequired();

                    b.Navigation("RansomwareProtection")
                        .IsRequired();

                    b.Navigation("RecentScans")
                        .IsRequired();

                    b.Navigation("RemoteDesktopPrograms")
                        .IsRequired();

                    b.Navigation("ScheduledScans")
                        .IsRequired();

                    b.Navigation("StartupImpact")
                        .IsRequired();

                    b.Navigation("TamperProtection")
                        .IsRequired();

                    b.Navigation("UACSettings")
                        .IsRequired();

                    b.Navigation("WebProtection")
                        .IsRequired();

                    b.Navigation("WebcamMonitoring")
                        .IsRequired();

                    b.Navigation("WebcamMonitoringEnable")
                        .IsRequired();

                    b.Navigation("Wifi")
                        .IsRequired();

                    b.Navigation("WindowsPrivacySettings")
                        .IsRequired();

                    b.Navigation("WindowsUpdates")
                        .IsRequired();
                });

            // Completes the one-to-many relationship from the app's side. AccessEvents is the
            // collection matching the WebcamAccessApp navigation on each event, so an app can be
            // loaded together with its events.
            modelBuilder.Entity("PelvaZo.Core.Models.WebcamAccessApp", b =>
                {
                    b.Navigation("AccessEvents");
                });
#pragma warning restore 612, 618
        }
    }
}
