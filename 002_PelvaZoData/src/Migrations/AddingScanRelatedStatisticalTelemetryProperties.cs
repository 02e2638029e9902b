/*
 * Moves the stored schema forward by one step. Up adds two non-null timestamp columns to
 * StatisticalTelemetryCumulativeValues and four non-null int counters to
 * StatisticalTelemetryAggregateEntries, then rewrites the seeded cumulative row so its new
 * timestamps hold the seed values. Down drops the same six columns. BuildTargetModel records the
 * whole entity model as it stands once Up has run, including the single-table notification
 * hierarchy and the owned types folded into AdvisorHistory and AmplitudeEvents. Up, Down and that
 * model must describe the same change, because EF Core treats the recorded model as the schema
 * this step leaves behind.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <summary>
    /// Binds this step to AppDbContext, so migration discovery for any other context skips it. The
    /// ID in the Migration attribute sorts this step among the others. That ID is also what EF
    /// writes to its history table once Up succeeds, so renaming it makes an already-migrated
    /// database treat this step as pending.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20250416174530_AddingScanRelatedStatisticalTelemetryProperties")]
    public class AddingScanRelatedStatisticalTelemetryProperties : Migration
    {
        /// <summary>
        /// Runs the six column additions before the data update. UpdateData writes into
        /// LastScanDetectionTime and LastScheduledScanTime, which exist only after the first two
        /// AddColumn calls have run, so moving it earlier would point it at columns the table does
        /// not yet have.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A non-null column added to a table that may already hold rows needs a default. Every
            // existing row gets DateTime.MinValue with Kind Unspecified, written into a TEXT
            // column. The seeded row is overwritten by UpdateData at the end of Up, so this
            // default only lasts for any other rows in the table.
            migrationBuilder.AddColumn<DateTime>(
                name: "LastScanDetectionTime",
                table: "StatisticalTelemetryCumulativeValues",
                type: "TEXT",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // The column is named LastScheduledScanTime, while the model property mapped to it is
            // LastScheduleScanTime, through HasColumnName in the target model. Raw SQL must use
            // this column spelling, and LINQ must use the property spelling. It has the same
            // MinValue, Kind Unspecified default as the column above.
            migrationBuilder.AddColumn<DateTime>(
                name: "LastScheduledScanTime",
                table: "StatisticalTelemetryCumulativeValues",
                type: "TEXT",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // Existing aggregate rows, one per Date key, start at 0 for this counter. For example,
            // a table holding three dates ends up with three rows whose ManualScansDetectionCount
            // is 0, while their ManualScansCount keeps whatever it held before Up ran.
            migrationBuilder.AddColumn<int>(
                name: "ManualScansDetectionCount",
                table: "StatisticalTelemetryAggregateEntries",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // The spelling ScheduleScansCount lacks the d that ScheduledScansDetectionCount
            // carries. The int property in the target model uses the same spelling, so column and
            // property stay aligned without HasColumnName doing any renaming.
            migrationBuilder.AddColumn<int>(
                name: "ScheduleScansCount",
                table: "StatisticalTelemetryAggregateEntries",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // The zero default means that summing this column across dates gives the same total as
            // if pre-existing rows had never been counted. Days recorded before this step
            // contribute nothing to it.
            migrationBuilder.AddColumn<int>(
                name: "ScheduledScansDetectionCount",
                table: "StatisticalTelemetryAggregateEntries",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // WebBlocksCount is the last of the four counters. Like the others it is INTEGER,
            // non-null and 0 for pre-existing rows, matching the int property of the same name on
            // StatisticalTelemetryAggregateEntry.
            migrationBuilder.AddColumn<int>(
                name: "WebBlocksCount",
                table: "StatisticalTelemetryAggregateEntries",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // Targets only the row whose key is the Guid also used in the HasData seed of
            // StatisticalTelemetryCumulativeValues. It replaces the Unspecified MinValue defaults
            // just written with DateTime.MinValue plus seven hours, Kind Utc, which are the seed
            // values. Without this step, that row would keep the AddColumn defaults while the
            // model's seed data says otherwise. If no row has this key, the UPDATE matches
            // nothing.
            migrationBuilder.UpdateData(
                table: "StatisticalTelemetryCumulativeValues",
                keyColumn: "ID",
                keyValue: new Guid("9b0ef21b-dba6-4279-a462-0390c36dc226"),
                columns: new[] { "LastScanDetectionTime", "LastScheduledScanTime" },
                values: new object[] { new DateTime(1, 1, 1, 7, 0, 0, 0, DateTimeKind.Utc), new DateTime(1, 1, 1, 7, 0, 0, 0, DateTimeKind.Utc) });
        }

        /// <summary>
        /// Reverses Up by dropping the six added columns. Values written into them since Up ran are
        /// lost, and the other columns of the seeded cumulative row keep their current values. The
        /// drops follow Up's order, although none of them depends on another.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping this column also discards the value UpdateData wrote into it, so Down needs
            // no separate data step to undo that update.
            migrationBuilder.DropColumn(
                name: "LastScanDetectionTime",
                table: "StatisticalTelemetryCumulativeValues");

            // Refers to the stored column name LastScheduledScanTime, not the property name
            // LastScheduleScanTime; only the column name exists at the database level.
            migrationBuilder.DropColumn(
                name: "LastScheduledScanTime",
                table: "StatisticalTelemetryCumulativeValues");

            // Per-date detection counts gathered since Up are discarded with this column. If Up
            // runs again later, the counts restart at 0 for every existing date row.
            migrationBuilder.DropColumn(
                name: "ManualScansDetectionCount",
                table: "StatisticalTelemetryAggregateEntries");

            // The name has to match exactly what Up created, ScheduleScansCount, or the drop
            // targets a column the table does not have.
            migrationBuilder.DropColumn(
                name: "ScheduleScansCount",
                table: "StatisticalTelemetryAggregateEntries");

            // Dropped independently of ScheduleScansCount; the two columns share no constraint or
            // index in the target model.
            migrationBuilder.DropColumn(
                name: "ScheduledScansDetectionCount",
                table: "StatisticalTelemetryAggregateEntries");

            // Once this last drop completes, StatisticalTelemetryAggregateEntries is back to Date,
            // Id and ManualScansCount as far as this step is concerned.
            migrationBuilder.DropColumn(
                name: "WebBlocksCount",
                table: "StatisticalTelemetryAggregateEntries");
        }

        /// <summary>
        /// Records every entity, key, table, seed row and owned type as they stand after Up,
        /// including the many pieces Up never touches. It has to agree with the columns Up adds and
        /// with the seed values UpdateData writes, since EF takes it as the model this step
        /// produces.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the EF Core version that built this model description; it takes no part in
            // table or column layout.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.4");

            // This entity is stored in a table named BrowserGuard, not after its type name, so raw
            // SQL has to use BrowserGuard. It is unrelated to the owned BrowserGuard item state
            // inside AdvisorHistory further down.
            modelBuilder.Entity("PelvaZo.Services.BrowserGuardDetectionCount", b =>
                {
                    // The long key is generated on add, so an insert leaves it to the store to
                    // fill. It is the only long key in this model; the other keys are Guid, string
                    // or DateOnly.
                    b.Property<long>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // The four detection counters here are uint mapped to INTEGER columns, while
                    // the telemetry counters elsewhere in the model are int, so the unsigned range
                    // applies only to this entity's counts.
                    b.Property<uint>("AdsTrackers")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AdsTrackers");

                    b.Property<uint>("Malware")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Malware");

                    b.Property<uint>("Scams")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Scams");

                    // TimeStamp is a DateTime held in a TEXT column, as every DateTime, DateOnly
                    // and TimeSpan value in this model is.
                    b.Property<DateTime>("TimeStamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeStamp");

                    b.Property<uint>("UserBlocks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("UserBlocks");

                    b.HasKey("ID");

                    // The second argument is a null schema, so the table sits in the default
                    // schema. The same pattern recurs for every top-level entity below.
                    b.ToTable("BrowserGuard", (string)null);
                });

            // Each row holds Initialized, IsLicensed and an int Type. No index or seed row in the
            // model limits how many rows the table may hold.
            modelBuilder.Entity("PelvaZo.Services.Dto.ControllerConfigurationState", b =>
                {
                    // Guid keys marked ValueGeneratedOnAdd receive a Guid from EF when the entity
                    // is added, so callers need not assign one before saving.
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // bool values are stored as INTEGER columns throughout this model, both here
                    // and in the notification and owned types.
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

            // Only the scalar columns of AdvisorHistory appear here. Its twenty-four
            // AdvisorItemState values are attached in a second Entity block for the same type near
            // the end of BuildTargetModel, and they share this table.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<int>("ChangedItemType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ChangedItemType");

                    // A DateTime in TEXT like the other timestamps. It is spelled Timestamp here
                    // but TimeStamp on BrowserGuardDetectionCount and RawNotification, and each
                    // column follows its own property.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("Timestamp");

                    b.HasKey("ID");

                    b.ToTable("AdvisorHistory", (string)null);
                });

            // Each row is one event. Its scalar columns are declared here, and its two owned
            // property groups, EventProperties and UserProperties, are declared in the later
            // AmplitudeEvent block and stored in the same AmplitudeEvents table.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // Unlike most Guid keys in this model, this column name is set explicitly,
                    // though it equals the property name, so the resulting column is the same ID.
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // HasColumnName fixes the column as AppVersion, while the annotation carries
                    // app_version as the JSON name. Renaming one leaves the other unchanged, so a
                    // column rename needs a migration but a JSON rename does not touch the schema.
                    b.Property<string>("AppVersion")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "app_version")
                        .HasColumnName("AppVersion");

                    b.Property<string>("DeviceId")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "device_id")
                        .HasColumnName("DeviceId");

                    b.Property<string>("EventType")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "event_type")
                        .HasColumnName("EventType");

                    b.Property<string>("Language")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "language")
                        .HasColumnName("Language");

                    b.Property<string>("OSVersion")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "os_version")
                        .HasColumnName("OSVersion");

                    b.Property<string>("Platform")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "platform")
                        .HasColumnName("Platform");

                    // Timestamp is the one scalar property of this entity without a JSON name
                    // annotation; the others all carry snake_case names.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("Timestamp");

                    b.HasKey("ID");

                    b.ToTable("AmplitudeEvents", (string)null);
                });

            // Per-day counters with one row per DateOnly key. Four of the five int counters, all
            // except ManualScansCount, are the columns Up adds.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.StatisticalTelemetryAggregateEntry", b =>
                {
                    // The DateOnly key is stored as TEXT, and because it is the primary key there
                    // is exactly one row per date. A second insert for the same date violates the
                    // key, so a writer that finds an existing date has to update that row.
                    b.Property<DateOnly>("Date")
                        .HasColumnType("TEXT")
                        .HasColumnName("Date");

                    // Id is an ordinary column, neither key nor generated on add. Whatever value
                    // the code assigns is stored as it is, and EF does not fill it in.
                    b.Property<Guid>("Id")
                        .HasColumnType("TEXT")
                        .HasColumnName("Id");

                    // ManualScansCount is the one counter Up does not add; it sits beside the new
                    // ManualScansDetectionCount.
                    b.Property<int>("ManualScansCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ManualScansCount");

                    // This and the three properties after it match the AddColumn calls in Up by
                    // name, int type and INTEGER store type. Changing any of them here without a
                    // new migration would leave model and schema apart.
                    b.Property<int>("ManualScansDetectionCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ManualScansDetectionCount");

                    b.Property<int>("ScheduleScansCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ScheduleScansCount");

                    b.Property<int>("ScheduledScansDetectionCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ScheduledScansDetectionCount");

                    b.Property<int>("WebBlocksCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("WebBlocksCount");

                    // Declaring Date as the key is what makes the table per-day; Id plays no part
                    // in identity.
                    b.HasKey("Date");

                    b.ToTable("StatisticalTelemetryAggregateEntries", (string)null);
                });

            // Cumulative values seeded with one row. The key is a Guid generated on add, but the
            // seed supplies a fixed Guid, and UpdateData in Up relies on that Guid to find the
            // row.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.StatisticalTelemetryCumulativeValues", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // Up does not touch this column, yet the seed gives it the same Utc value,
                    // MinValue plus seven hours, as the two timestamps Up adds.
                    b.Property<DateTime>("LastManualScanTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("LastManualScanTime");

                    // Property and column share the name LastScanDetectionTime, the first of the
                    // two columns added by Up.
                    b.Property<DateTime>("LastScanDetectionTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("LastScanDetectionTime");

                    // Property LastScheduleScanTime is stored in column LastScheduledScanTime, the
                    // name AddColumn used. Changing either spelling without the other breaks the
                    // mapping between model and table.
                    b.Property<DateTime>("LastScheduleScanTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("LastScheduledScanTime");

                    // This is another property and column mismatch:
                    // TrustedAdvisorResolvedIssuesCount is stored as
                    // TrustedAdvisorIssuesResolvedCount, with the word order swapped.
                    b.Property<int>("TrustedAdvisorResolvedIssuesCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("TrustedAdvisorIssuesResolvedCount");

                    b.HasKey("ID");

                    b.ToTable("StatisticalTelemetryCumulativeValues", (string)null);

                    // The seed row has a fixed Guid. The anonymous object uses property names, not
                    // column names, which is why it says LastScheduleScanTime. Every timestamp in
                    // it is DateTime.MinValue plus seven hours with Kind Utc, and the
                    // resolved-issues count starts at 0.
                    b.HasData(
                        new
                        {
                            ID = new Guid("9b0ef21b-dba6-4279-a462-0390c36dc226"),
                            LastManualScanTime = new DateTime(1, 1, 1, 7, 0, 0, 0, DateTimeKind.Utc),
                            LastScanDetectionTime = new DateTime(1, 1, 1, 7, 0, 0, 0, DateTimeKind.Utc),
                            LastScheduleScanTime = new DateTime(1, 1, 1, 7, 0, 0, 0, DateTimeKind.Utc),
                            TrustedAdvisorResolvedIssuesCount = 0
                        });
                });

            // Seven int settings, all non-null, in a table filled by the seed row below. The key
            // column name is set explicitly, as on AmplitudeEvent.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.TelemetrySettings", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Every setting here is a plain int column with its column name equal to its
                    // property name, so renaming a property needs a matching column rename in a
                    // migration.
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

                    // In declaration order, the seed values are 5 for the batch timer, 1000 for
                    // the batch count, 1 for the batch size, 5 retry attempts, 1 for the retry
                    // interval, 100 for the timeout and 30 for the maximum stored event age. A
                    // change to any of them in the model would surface as an UpdateData keyed on
                    // this Guid, the way Up updates the cumulative row.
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

            // One bool per row, and no seed row is defined for this table in the model.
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

            // Each row pairs a NotificationType int with Enabled, an Interval and a
            // NextDisplayTime. No key other than ID is declared, so two rows may share a
            // NotificationType.
            modelBuilder.Entity("PelvaZo.Services.Dto.NotificationSettings", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Enabled")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Enabled");

                    // The TimeSpan is stored in a TEXT column, like TimeRemaining on the
                    // notification types.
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

            // This is the root of a single-table hierarchy. It and the thirty derived notification
            // types below all share the Notifications table and are told apart by the
            // Discriminator column.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RawNotification", b =>
                {
                    // The string key has no value generation, so every notification must arrive
                    // with its ID already set. A repeated ID fails the primary key across all
                    // thirty-one types at once, since they share the table.
                    b.Property<string>("ID")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // The required Discriminator column holds the string that each type sets
                    // through HasValue. EF writes it on insert and reads it to choose the CLR type
                    // when materializing a row.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsRead")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsRead");

                    // This NotificationType int column is separate from the Discriminator: the two
                    // are independent values, and the schema does not tie them together.
                    b.Property<int>("NotificationType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("NotificationType");

                    // RootTelemetry is a plain TEXT column present on every notification row
                    // whatever its type.
                    b.Property<string>("RootTelemetry")
                        .HasColumnType("TEXT")
                        .HasColumnName("RootTelemetry");

                    b.Property<DateTime>("TimeStamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeStamp");

                    b.HasKey("ID");

                    // One table serves the whole hierarchy, so adding a derived type with new
                    // properties adds columns to Notifications rather than a new table.
                    b.ToTable("Notifications", (string)null);

                    // Rows of the base type itself carry RawNotification in Discriminator.
                    b.HasDiscriminator<string>("Discriminator").HasValue("RawNotification");

                    // Table-per-hierarchy mapping: properties declared on derived types become
                    // extra columns of Notifications. Those columns are nullable, because rows of
                    // other types leave them empty.
                    b.UseTphMappingStrategy();
                });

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

            // In this hierarchy, the properties marked ValueGeneratedOnUpdateSometimes are the
            // ones whose column is shared with another derived type. DetectionId here is also
            // declared by ExploitBlockedNotification and others, and ObjectName and ThreatName by
            // the Mwac and Rtp types, so one column serves several types.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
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

                    b.Property<string>("ThreatName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ThreatName");

                    // Rows saved from this type carry ArwThreatNotification in Discriminator.
                    // Changing the string would leave existing rows holding a value the model no
                    // longer maps to any type.
                    b.HasDiscriminator().HasValue("ArwThreatNotification");
                });

            // TimeRemaining shares its TEXT column with the TimeRemaining of
            // LicenseExpiredNotification, which is why both carry the
            // ValueGeneratedOnUpdateSometimes marker.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.AutoRenewalFailedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<TimeSpan>("TimeRemaining")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeRemaining");

                    b.HasDiscriminator().HasValue("AutoRenewalFailedNotification");
                });

            // This type mixes one shared column, DetectionId, with five columns no other type
            // declares: AppDisplayName, BlockedFileName, LayerText, ProtectionTechnique and Url.
            // Those five carry no marker.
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

                    b.Property<string>("Url")
                        .HasColumnType("TEXT")
                        .HasColumnName("Url");

                    b.HasDiscriminator().HasValue("ExploitBlockedNotification");
                });

            // Audience, Campaign, Content and Type have no HasColumnName, so their column names
            // follow the property names by convention. ExperimentId and Variant are shared with
            // LicenseExpiredNotification and TrialLifecycleNotification.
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

                    // TargetId is a non-nullable int on the type, but its column in the shared
                    // table stays nullable for rows of other types. Reading an IrisNotification
                    // row with a null there would not fit the property.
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

            // This type shares ExperimentId, TimeRemaining and Variant with other types.
            // AutoRenewEnabled and IsTrial are its own columns and carry no marker.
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

            // This type adds no columns, so only its Discriminator value sets its rows apart. The
            // same holds for several types below, such as ProtectionDisabledNotification,
            // ScanReminderNotification and WhatsNewNotification.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("MassUnquarantineCompletedNotification");
                });

            // MessageId is uint here and in RtpActionPromptedNotification, but ulong in
            // RtpActionPromptedAmsiNotification and RtpActionPromptedBlockedDriverNotification.
            // All four map to one INTEGER column named MessageId.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MwacActionPromptedNotification", b =>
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

            // ThreatId and ThreatName share columns with the Rtp types, and DetectionId with
            // several others. ObjectPath and QuarantineItemId belong to this type only and carry
            // no marker.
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

            // IsSnoozable is the only column this type adds, and no other type shares it.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RebootNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("IsSnoozable")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsSnoozable");

                    b.HasDiscriminator().HasValue("RebootNotification");
                });

            // This type has eight properties, all shared with
            // RtpActionPromptedBlockedDriverNotification, which declares the same names, CLR types
            // and column names. Changing one type's mapping of a shared column means changing the
            // other's too.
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

            // This type mirrors the Amsi prompt type above property for property. Only the
            // Discriminator string tells their rows apart in the table.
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

            // This type carries five of the prompt properties, without EventParameters,
            // PromptOptions or ThreatType. Its MessageId is uint rather than ulong, yet it lands
            // in the same INTEGER column.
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

            // This is the threat counterpart of the Amsi prompt. It has DetectionId plus
            // EventParameters, ObjectName, RuleId, ThreatId, ThreatName and ThreatType, all in
            // shared columns.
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

            // Its property list is the same as RtpThreatAmsiNotification's and maps onto the same
            // seven columns.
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

            // This type is like the two threat types above without EventParameters and ThreatType,
            // and it keeps DetectionId, ObjectName, RuleId, ThreatId and ThreatName.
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

            // This type has no columns of its own and is identified by Discriminator alone.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanNewDownloadsNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ScanNewDownloadsNotification");
                });

            // AutoClean, HasDetections and PupOrPumOnly are bool columns used only by this type.
            // Like every derived-type column, they are nullable in the shared table.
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

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SecurityAdvisorNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("SecurityAdvisorNotification");
                });

            // DisplayWhenUiVisible is the one column this type adds.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SupportToolNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("DisplayWhenUiVisible")
                        .HasColumnType("INTEGER")
                        .HasColumnName("DisplayWhenUiVisible");

                    b.HasDiscriminator().HasValue("SupportToolNotification");
                });

            // LifecycleNotificationType is an int of this type's own. ExperimentId and Variant
            // reuse the columns shared with IrisNotification and LicenseExpiredNotification.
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

            // AutoConnectReason is an int stored as INTEGER and used only by this type.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnAutoConnectNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("AutoConnectReason")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AutoConnectReason");

                    b.HasDiscriminator().HasValue("VpnAutoConnectNotification");
                });

            // ConnectionState is an int column that no other notification type declares.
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

            // This type has nine columns of its own plus the shared DetectionId. Direction,
            // Disposition and ReportOnly are bools; Port and ThreatCategory are ints;
            // BlockListName, Domain, IpAddress and ProcessPath are TEXT.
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

            // This type has no columns of its own. Use its Discriminator string as written, since
            // it is what is stored in Notifications.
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

            // This second block for AdvisorHistory adds its owned AdvisorItemState values. EF
            // merges it with the scalar block above into one entity mapped to one table.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
                {
                    // Each OwnsOne folds one AdvisorItemState into the AdvisorHistory table. With
                    // no HasColumnName, EF names the columns after navigation and property, so
                    // this one yields AdsLockScreen_Ignored and AdsLockScreen_State.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "AdsLockScreen", b1 =>
                        {
                            // AdvisorHistoryID is the owned type's key and, through WithOwner, its
                            // foreign key to the owner. Because the owned type shares the owner's
                            // table, the key maps onto the owner's ID column.
                            b1.Property<Guid>("AdvisorHistoryID")
                                .HasColumnType("TEXT");

                            b1.Property<bool>("Ignored")
                                .HasColumnType("INTEGER");

                            b1.Property<int>("State")
                                .HasColumnType("INTEGER");

                            b1.HasKey("AdvisorHistoryID");

                            // Same table as the owner, so one AdvisorHistory row holds the history
                            // entry together with all its item states.
                            b1.ToTable("AdvisorHistory");

                            // WithOwner ties the key back to AdvisorHistory, giving each item
                            // state the same identity as the row that owns it.
                            b1.WithOwner()
                                .HasForeignKey("AdvisorHistoryID");
                        });

                    // AdsStartMenu is stored as AdsStartMenu_Ignored and AdsStartMenu_State in the
                    // same row.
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

                    // This owned BrowserGuard is unrelated to the BrowserGuard table mapped
                    // earlier. Its data lives in AdvisorHistory columns prefixed BrowserGuard_.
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

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "ChromeUpdates", b1 =>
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

                    // DFPScan is used as it stands in its column prefix, giving DFPScan_Ignored
                    // and DFPScan_State.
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

                    // ScheduledScans state is stored as ScheduledScans_Ignored and
                    // ScheduledScans_State.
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

                    // This is the last of the twenty-four item states. Another item would need
                    // another OwnsOne here, two new AdvisorHistory columns added in a migration,
                    // and a Navigation entry below.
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

                    // All twenty-four owned navigations are required, so each item state has to be
                    // present when an AdvisorHistory row is saved. Their Ignored and State columns
                    // stay non-nullable.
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

                    b.Navigation("ChromeUpdates")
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

            // Attaches the two owned property groups to AmplitudeEvent. Both are stored in the
            // AmplitudeEvents table alongside the scalar columns declared earlier.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // EventProperties columns take their names by convention, for example
                    // EventProperties_Action. The annotations carry only the JSON names, such as
                    // action.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeEventProperties", "EventProperties", b1 =>
                        {
                            // As with AdvisorHistory, the owned key maps onto the owner's ID
                            // column because both share one table.
                            b1.Property<Guid>("AmplitudeEventID")
                                .HasColumnType("TEXT");

                            b1.Property<string>("Action")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "action");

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

                            // JSON names vary in style: daysSincePurchase is camelCase while
                            // days_remaining above is snake_case. Each name is therefore kept
                            // exactly as written rather than derived from a pattern.
                            b1.Property<string>("DaysSincePurchase")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "daysSincePurchase");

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

                            // ThreatsFound, ThreatsQuarantined and DaysRemaining hold numbers in
                            // name only; they are declared as string TEXT columns.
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

                            // This annotation sits on the owned type itself, so the whole group is
                            // named event_properties in JSON, while its columns keep the
                            // EventProperties_ prefix.
                            b1.HasAnnotation("Relational:JsonPropertyName", "event_properties");

                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");
                        });

                    // UserProperties uses the same AmplitudeEventID key and the same table, so
                    // each event row carries its own copy of these values.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeUserProperties", "UserProperties", b1 =>
                        {
                            b1.Property<Guid>("AmplitudeEventID")
                                .HasColumnType("TEXT");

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

                            // The JSON name AV differs from the property name AntiVirus, the
                            // clearest case here of a property name and its JSON name diverging.
                            b1.Property<string>("AntiVirus")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "AV");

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

                            // This property is bool?, unlike the plain bool columns elsewhere, so
                            // its column accepts null. Its JSON name includes the Settings prefix
                            // with a colon and a space.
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

                            // Property SettingsManualScanPerformance maps to the JSON name
                            // Settings: ScanManualPerformance, with its word order changed, so the
                            // JSON name cannot be derived from the property name.
                            b1.Property<string>("SettingsManualScanPerformance")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: ScanManualPerformance");

                            b1.Property<bool?>("SettingsNotificationAdvisorEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationAdvisor");

                            // Interval-like settings in this group are strings, not TimeSpan, and
                            // are stored as TEXT exactly as given.
                            b1.Property<string>("SettingsNotificationCloseAfterInterval")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationCloseAfter");

                            b1.Property<bool?>("SettingsNotificationHideWhenNoThreatsOnScanEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationHideWhenNoThreatsOnScan");

                            b1.Property<bool?>("SettingsNotificationMonthlySecuritySummaryEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationMonthlySecuritySummary");

                            b1.Property<bool?>("SettingsNotificationPlayModeEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationPlayMode");

                            b1.Property<bool?>("SettingsNotificationPopUpsEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationPopUps");

                            b1.Property<bool?>("SettingsNotificationPromotionalMessagesEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationPromotionalMessages");

                            b1.Property<bool?>("SettingsNotificationRTPOffEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationRTPOff");

                            b1.Property<bool?>("SettingsNotificationScanHasNotRunEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanHasNotRun");

                            b1.Property<string>("SettingsNotificationScanHasNotRunInInterval")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanHasNotRunIn");

                            b1.Property<bool?>("SettingsNotificationScanNewFilesDownloadsEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanNewFilesDownloads");

                            b1.Property<string>("SettingsNotificationScanNewFilesDownloadsRemindMeInInterval")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanNewFilesDownloadsRemindMeIn");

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

                            // The Pums and Pups detection settings are strings rather than bool?,
                            // so they can hold more than an on or off value.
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

                            b1.Property<bool?>("SettingsThreatStatisticsTelemetryUsageEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: ThreatStatisticsAndUsageTelemetry");

                            b1.Property<bool?>("SettingsWindowsStartupLaunchBackgroundEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: WindowsStartupLaunchBackground");

                            b1.HasKey("AmplitudeEventID");

                            b1.ToTable("AmplitudeEvents");

                            // The group as a whole is named user_properties in JSON.
                            b1.HasAnnotation("Relational:JsonPropertyName", "user_properties");

                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");
                        });

                    // Both groups are required, so every AmplitudeEvent carries EventProperties
                    // and UserProperties. Their individual columns remain nullable because the
                    // properties are string or bool?.
                    b.Navigation("EventProperties")
                        .IsRequired();

                    b.Navigation("UserProperties")
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
