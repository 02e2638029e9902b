/*
 * Extends the AmplitudeEvents table with five nullable columns for the owned EventProperties part
 * of an event, and removes those columns again when the migration is reverted. Entity Framework
 * Core runs Up when it applies the migration and Down when it rolls it back, and it records the ID
 * from the Migration attribute in its history table so that a database already holding the
 * migration does not run it again. BuildTargetModel describes the whole AppDbContext model as it
 * stands after Up: every table, key, index, owned part, inheritance hierarchy and relationship. In
 * that model the five new properties appear inside the EventProperties owned type. Up and Down
 * must remain exact mirrors, and the names and types Up uses must match the target model, or the
 * database and the model drift apart.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <summary>
    /// Binds the migration to AppDbContext, so migration commands that target that context include
    /// it, and commands for any other context in the same assembly pass it over.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20260416100808_AddNewOmniscanAmplitudeEventProperties")]
    public class AddNewOmniscanAmplitudeEventProperties : Migration
    {
        /// <summary>
        /// Adds the columns behind the owned properties BreachesFound, DfpReportStatus,
        /// ItemsScanned, Recommendations and ScanDurationSec. Every column is nullable, so rows
        /// already in AmplitudeEvents read NULL for them and no default value or backfill step is
        /// needed. An event saved before this migration therefore loads with these five properties
        /// set to null.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The EventProperties_ prefix comes from splitting the owned navigation
            // EventProperties into its owner's table. The target model declares BreachesFound as
            // int?, and a nullable INTEGER column is what lets a null value round-trip. A column
            // name without the prefix would leave the model reading a column that does not exist.
            migrationBuilder.AddColumn<int>(
                name: "EventProperties_BreachesFound",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // The nullable context is disabled, so the string property DfpReportStatus is a
            // reference type that may be null, and it maps to a nullable TEXT column. A null
            // property value is stored as NULL.
            migrationBuilder.AddColumn<string>(
                name: "EventProperties_DfpReportStatus",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // ItemsScanned is int? in the target model. A value of 1500 is stored as the integer
            // 1500, and a null value is stored as NULL.
            migrationBuilder.AddColumn<int>(
                name: "EventProperties_ItemsScanned",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Recommendations maps to plain TEXT, and the model declares no maximum length for it,
            // so the string is stored in full whatever its size.
            migrationBuilder.AddColumn<string>(
                name: "EventProperties_Recommendations",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // ScanDurationSec is an int? property, so only whole numbers reach this column. A
            // value of 90 is stored as 90, and the column never receives a fractional value.
            migrationBuilder.AddColumn<int>(
                name: "EventProperties_ScanDurationSec",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);
        }

        /// <summary>
        /// Reverses Up by dropping the same five columns from AmplitudeEvents. All values stored in
        /// those columns are lost when this runs. The model of the earlier migration has no such
        /// properties, so after the revert nothing reads the dropped data. The list must name
        /// exactly the columns that Up added. A missing name leaves a stray column behind, and an
        /// extra name refers to a column that was never created.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The drops can run in any order, because the target model puts no index, key or
            // constraint on any of these five columns.
            migrationBuilder.DropColumn(
                name: "EventProperties_BreachesFound",
                table: "AmplitudeEvents");

            // The drop is by name, so this string must match the DfpReportStatus column added in
            // Up character for character, prefix included.
            migrationBuilder.DropColumn(
                name: "EventProperties_DfpReportStatus",
                table: "AmplitudeEvents");

            // Pairs with the ItemsScanned column added in Up. Dropping it discards every stored
            // count along with it.
            migrationBuilder.DropColumn(
                name: "EventProperties_ItemsScanned",
                table: "AmplitudeEvents");

            // Pairs with the Recommendations column added in Up. Its TEXT values are lost on
            // revert and cannot be recovered by running Up again.
            migrationBuilder.DropColumn(
                name: "EventProperties_Recommendations",
                table: "AmplitudeEvents");

            // Last of the five drops. After it runs, AmplitudeEvents has the same columns it had
            // before Up.
            migrationBuilder.DropColumn(
                name: "EventProperties_ScanDurationSec",
                table: "AmplitudeEvents");
        }

        /// <summary>
        /// Builds the complete model that AppDbContext has once Up has run, and EF Core uses it as
        /// the model state this migration leads to. Entity types are named by full type-name
        /// strings rather than referenced as classes, so the description does not depend on the
        /// current entity classes. Changing the body changes what EF Core believes this migration
        /// produces, but it does not change the commands that Up and Down issue.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            #pragma warning disable 612, 618
            modelBuilder.HasAnnotation("ProductVersion", "7.0.4");

            // WebcamAccessApp rows use an integer key that is generated on add. A new app is saved
            // with Id left at 0 and has the assigned value filled in after the save.
            modelBuilder.Entity("PelvaZo.Core.Models.WebcamAccessApp", b =>
                {
                    // ValueGeneratedOnAdd on an int key means EF Core does not send the key in the
                    // insert; it reads back the key the database produced.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Alert is a bool stored in an INTEGER column, so true and false are written
                    // as 1 and 0.
                    b.Property<bool>("Alert")
                        .HasColumnType("INTEGER");

                    // App is required, so its column is NOT NULL, and saving an app whose App
                    // value is null fails at the database.
                    b.Property<string>("App")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // InstallLocation follows the same required rule as App, so both values must
                    // be set before an app can be saved.
                    b.Property<string>("InstallLocation")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Id is the sole primary key, so two apps with identical App and
                    // InstallLocation values are still separate rows.
                    b.HasKey("Id");

                    // The null second argument means no schema is set for the table, only its
                    // name.
                    b.ToTable("WebcamAccessApps", (string)null);
                });

            // Each WebcamAccessEvent row belongs to one WebcamAccessApp through WebcamAccessAppId.
            // The foreign key and its delete rule are declared in a later block for this same
            // entity, and the two blocks together describe the table.
            modelBuilder.Entity("PelvaZo.Core.Models.WebcamAccessEvent", b =>
                {
                    // Like the app key, the event key is an integer assigned by the database on
                    // insert.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Timestamp is a DateTime stored as TEXT. Range filters and ordering therefore
                    // compare the stored text, which matches chronological order only while every
                    // value is written in the same text format.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("TEXT");

                    // WebcamAccessAppId is a non-nullable int, so every event must name an app.
                    b.Property<int>("WebcamAccessAppId")
                        .HasColumnType("INTEGER");

                    // Only Id forms the key, so several events may carry the same app and the same
                    // timestamp.
                    b.HasKey("Id");

                    // This index lets queries that filter or sort only by Timestamp, across all
                    // apps, use an index.
                    b.HasIndex("Timestamp");

                    // The composite index puts WebcamAccessAppId first. A query for one app's
                    // events in a time range, for example app 7 between two timestamps, can seek
                    // directly to that slice. Because the foreign key column leads this index, it
                    // also serves plain lookups by WebcamAccessAppId, and no separate foreign-key
                    // index appears in the model.
                    b.HasIndex("WebcamAccessAppId", "Timestamp");

                    // The table name WebcamAccessEvents is what the relationship block further
                    // down attaches to.
                    b.ToTable("WebcamAccessEvents", (string)null);
                });

            // BrowserGuardDetectionCount stores one set of counters per row under a long key
            // generated on add. The entity lives in the Services namespace rather than in a Dto
            // namespace, but EF Core maps it the same way.
            modelBuilder.Entity("PelvaZo.Services.BrowserGuardDetectionCount", b =>
                {
                    // A long key, unlike the int keys used elsewhere, leaves room for more rows
                    // than an int can number.
                    b.Property<long>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // The counts are uint, so in the model they can never be negative. They are
                    // stored in INTEGER columns.
                    b.Property<uint>("AdsTrackers")
                        .HasColumnName("AdsTrackers")
                        .HasColumnType("INTEGER");

                    b.Property<uint>("Malware")
                        .HasColumnName("Malware")
                        .HasColumnType("INTEGER");

                    b.Property<uint>("Scams")
                        .HasColumnName("Scams")
                        .HasColumnType("INTEGER");

                    // The property and column are named TimeStamp, with a capital S. That spelling
                    // differs from Timestamp in other tables, so SQL written against this table
                    // must use this exact form.
                    b.Property<DateTime>("TimeStamp")
                        .HasColumnName("TimeStamp")
                        .HasColumnType("TEXT");

                    b.Property<uint>("UserBlocks")
                        .HasColumnName("UserBlocks")
                        .HasColumnType("INTEGER");

                    // The key is ID in capitals. Key names are not uniform across tables: Id, ID
                    // and ThreadId all occur.
                    b.HasKey("ID");

                    // The table name BrowserGuard differs from the entity name. It is also
                    // unrelated to the AdvisorHistory owned part of the same name further down,
                    // which is split into AdvisorHistory and has no table of its own.
                    b.ToTable("BrowserGuard", (string)null);
                });

            // ControllerConfigurationState uses a Guid key marked ValueGeneratedOnAdd. EF Core
            // fills such a key on the client when an entity is added with Guid.Empty, so the value
            // is known before the row is sent, and the TEXT column holds its string form.
            modelBuilder.Entity("PelvaZo.Services.Dto.ControllerConfigurationState", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // Initialized and IsLicensed are non-nullable bools, so every row stores 1 or
                    // 0 for each.
                    b.Property<bool>("Initialized")
                        .HasColumnName("Initialized")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsLicensed")
                        .HasColumnName("IsLicensed")
                        .HasColumnType("INTEGER");

                    // Type is a non-nullable int with no index and no uniqueness rule, so several
                    // rows may share a Type value.
                    b.Property<int>("Type")
                        .HasColumnName("Type")
                        .HasColumnType("INTEGER");

                    // The Guid key is the only constraint on this table.
                    b.HasKey("ID");

                    // Rows live in ControllerConfigurationStates, a plural name, unlike the
                    // singular AdvisorHistory used for its entity.
                    b.ToTable("ControllerConfigurationStates", (string)null);
                });

            // The scalar columns here are only the key, ChangedItemType and Timestamp. The 24
            // AdvisorItemState parts configured in the later AdvisorHistory block add two columns
            // each to this same table.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
                {
                    // The owned parts reuse this key, so once a history row gets its ID, each of
                    // its parts gets the same value.
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<int>("ChangedItemType")
                        .HasColumnName("ChangedItemType")
                        .HasColumnType("INTEGER");

                    // Timestamp is a non-nullable DateTime, so an entry saved without one stores
                    // DateTime.MinValue.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnName("Timestamp")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    // Both this block and the later owned-part block name AdvisorHistory, which is
                    // what puts all the part columns in this table.
                    b.ToTable("AdvisorHistory", (string)null);
                });

            // Holds the envelope of each event. The EventProperties and UserProperties owned parts
            // configured later share this table, so a single row holds an event together with all
            // its properties. Each envelope property also carries a JSON-name annotation in
            // snake_case, such as app_version, next to its PascalCase column name.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // The Guid key is filled on the client when an event is added, and the two
                    // owned parts copy it as their own key.
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // AppVersion and the other envelope strings are nullable TEXT, so an event can
                    // be stored with any of them missing.
                    b.Property<string>("AppVersion")
                        .HasColumnType("TEXT")
                        .HasColumnName("AppVersion")
                        .HasAnnotation("Relational:JsonPropertyName", "app_version");

                    // The annotation records device_id while the column is DeviceId. The
                    // annotation does not rename the column.
                    b.Property<string>("DeviceId")
                        .HasColumnType("TEXT")
                        .HasColumnName("DeviceId")
                        .HasAnnotation("Relational:JsonPropertyName", "device_id");

                    // EventType, like the other envelope strings, is neither required nor indexed,
                    // so filtering on it scans the table.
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

                    // Timestamp is the only envelope property without a JSON-name annotation, and
                    // it is also the only non-nullable one besides the key.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("Timestamp");

                    // Because the owned parts share this key, this single constraint also keeps
                    // the owned columns to one set per event.
                    b.HasKey("ID");

                    // The five columns added by Up land in this table, next to the envelope
                    // columns declared here.
                    b.ToTable("AmplitudeEvents", (string)null);
                });

            // Each entry holds per-date counters. The only key is the Guid Id, and no index makes
            // Date unique, so the database accepts two entries for the same date.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.StatisticalTelemetryAggregateEntry", b =>
                {
                    // Id here, unlike ID on most other tables, is both the property name and the
                    // explicit column name.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("Id");

                    // Date is a DateOnly stored as TEXT, so comparisons in SQL are text
                    // comparisons of the stored form.
                    b.Property<DateOnly>("Date")
                        .HasColumnType("TEXT")
                        .HasColumnName("Date");

                    // The count columns are non-nullable int, so a count left unset is saved as 0
                    // rather than NULL.
                    b.Property<int>("ExploitBlocksCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ExploitBlocksCount");

                    b.Property<int>("FilesScannedCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FilesScannedCount");

                    // The property LicenseStatePremium maps to a column named LicenseState that
                    // has the database default Unknown. Because of that default, EF Core treats
                    // the property as generated on add. When the property is null at insert time,
                    // the column is left out of the insert and the row gets Unknown. Any other
                    // value is written as given.
                    b.Property<string>("LicenseStatePremium")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue("Unknown")
                        .HasColumnName("LicenseState");

                    // ManualScansCount and ManualScansDetectionCount are stored separately, so the
                    // model does not keep one consistent with the other.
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

                    // The three Rtp block counts occupy separate columns, and no total of them is
                    // stored.
                    b.Property<int>("RtpMalwareBlocksCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("RtpMalwareBlocksCount");

                    b.Property<int>("RtpPumBlocksCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("RtpPumBlocksCount");

                    b.Property<int>("RtpPupBlocksCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("RtpPupBlocksCount");

                    // This column is ScheduleScansCount, while the next is
                    // ScheduledScansDetectionCount. The two spellings differ, and each must be
                    // used exactly as written.
                    b.Property<int>("ScheduleScansCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ScheduleScansCount");

                    b.Property<int>("ScheduledScansDetectionCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ScheduledScansDetectionCount");

                    // Reported and resolved counts are independent ints, so a day's entry can hold
                    // more resolved than reported. The model does not compare the two.
                    b.Property<int>("TrustedAdvisorIssuesReportedCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("TrustedAdvisorIssuesReportedCount");

                    b.Property<int>("TrustedAdvisorIssuesResolvedCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("TrustedAdvisorIssuesResolvedCount");

                    b.Property<int>("WebBlocksCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("WebBlocksCount");

                    // The Guid Id is the only identity of an entry, so code that wants one entry
                    // per date has to look up by Date itself.
                    b.HasKey("Id");

                    // Stored in StatisticalTelemetryAggregateEntries. The cumulative values that
                    // follow use a separate table.
                    b.ToTable("StatisticalTelemetryAggregateEntries", (string)null);
                });

            // Holds last-event times under a Guid key. The model does not limit the table to one
            // row.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.StatisticalTelemetryCumulativeValues", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // The four last-time values are non-nullable DateTime, so a time that was
                    // never set is stored as DateTime.MinValue, not as NULL.
                    b.Property<DateTime>("LastBlockTime")
                        .HasColumnName("LastBlockTime")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastManualScanTime")
                        .HasColumnName("LastManualScanTime")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastScanDetectionTime")
                        .HasColumnName("LastScanDetectionTime")
                        .HasColumnType("TEXT");

                    // The property LastScheduleScanTime maps to the column LastScheduledScanTime.
                    // LINQ queries use the property name, and raw SQL must use the column
                    // spelling.
                    b.Property<DateTime>("LastScheduleScanTime")
                        .HasColumnName("LastScheduledScanTime")
                        .HasColumnType("TEXT");

                    // The key is the only constraint, and no index is declared on any of the time
                    // columns.
                    b.HasKey("ID");

                    b.ToTable("StatisticalTelemetryCumulativeValues", (string)null);
                });

            // Telemetry settings are a table of plain integers, and a seeded row declared below
            // supplies the starting values.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.TelemetrySettings", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // All settings columns are non-nullable ints with no range declared, so the
                    // database stores a 0 or a negative value as given.
                    b.Property<int>("BatchTimerIntervalMinutes")
                        .HasColumnType("INTEGER")
                        .HasColumnName("BatchTimerIntervalMinutes");

                    b.Property<int>("RequestMaxBatchCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("RequestMaxBatchCount");

                    // RequestMaxBatchSizeMB and RequestMaxBatchCount are separate limits stored
                    // side by side, and the model does not relate one to the other.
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

                    // StoredEventMaxAgeDays is only a stored number, and nothing in the model
                    // removes old rows by it.
                    b.Property<int>("StoredEventMaxAgeDays")
                        .HasColumnType("INTEGER")
                        .HasColumnName("StoredEventMaxAgeDays");

                    // The fixed seed key below is this column's value for the seeded row.
                    b.HasKey("ID");

                    // HasData attaches to this table, so the seed row is inserted into
                    // TelemetrySettings.
                    b.ToTable("TelemetrySettings", (string)null);

                    // Seeds one TelemetrySettings row with a fixed ID, so every database gets the
                    // same key for it. EF Core writes seed rows through migrations, so changing
                    // any of these values in the model produces an update of this row in a later
                    // migration, not a change at run time. A fresh database therefore starts with
                    // BatchTimerIntervalMinutes at 5, RequestMaxBatchCount at 1000 and
                    // StoredEventMaxAgeDays at 30.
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

            // Holds one flag per row under a Guid key generated on add, and the model does not
            // limit the table to a single row.
            modelBuilder.Entity("PelvaZo.Services.Dto.NotificationCenterData", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // AreNotificationsViewed is a required bool, so every row stores 1 or 0.
                    b.Property<bool>("AreNotificationsViewed")
                        .HasColumnName("AreNotificationsViewed")
                        .HasColumnType("INTEGER");

                    b.HasKey("ID");

                    // The table name NotificationCenterData matches the entity name.
                    b.ToTable("NotificationCenterData", (string)null);
                });

            // Holds display settings per notification type, with an Interval and a
            // NextDisplayTime.
            modelBuilder.Entity("PelvaZo.Services.Dto.NotificationSettings", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // Enabled is a non-nullable bool stored as 1 or 0.
                    b.Property<bool>("Enabled")
                        .HasColumnName("Enabled")
                        .HasColumnType("INTEGER");

                    // Interval is a TimeSpan kept in a TEXT column, so the database sees the text
                    // form of the span rather than a number it could add to a date.
                    b.Property<TimeSpan>("Interval")
                        .HasColumnName("Interval")
                        .HasColumnType("TEXT");

                    // NextDisplayTime is non-nullable, so a setting saved without one stores
                    // DateTime.MinValue.
                    b.Property<DateTime>("NextDisplayTime")
                        .HasColumnName("NextDisplayTime")
                        .HasColumnType("TEXT");

                    // NotificationType is an int with no unique index, so two settings rows may
                    // carry the same type.
                    b.Property<int>("NotificationType")
                        .HasColumnName("NotificationType")
                        .HasColumnType("INTEGER");

                    b.HasKey("ID");

                    b.ToTable("NotificationSettings", (string)null);
                });

            // Uses a database-assigned integer key, like WebcamAccessApp. No unique index is
            // declared, so the same Application, Location and NotificationType can be stored more
            // than once.
            modelBuilder.Entity("PelvaZo.Services.Dto.NotificationSuppressionApp", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Application is required, so its column is NOT NULL.
                    b.Property<string>("Application")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Location is also required; a suppression entry needs both strings set before
                    // it can be saved.
                    b.Property<string>("Location")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // NotificationType carries no explicit column name, so the column takes the
                    // property name by convention.
                    b.Property<int>("NotificationType")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("NotificationSuppressionApps", (string)null);
                });

            // Base of the notification hierarchy, stored in one Notifications table. Every subtype
            // below adds its columns to this table, and a Discriminator column records the type of
            // each row. The ID key is a string with no value generation, so the caller must set it
            // before saving. A second notification with an ID already present is rejected by the
            // primary key.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RawNotification", b =>
                {
                    // ID is not marked generated on add, unlike the Guid keys elsewhere, so EF
                    // Core sends whatever string the entity holds.
                    b.Property<string>("ID")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Discriminator is required. EF Core writes the type's configured value on
                    // insert and reads it on load to decide which subtype to build.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // IsRead is a base column, so every notification row stores 1 or 0 in it
                    // whatever its subtype.
                    b.Property<bool>("IsRead")
                        .HasColumnName("IsRead")
                        .HasColumnType("INTEGER");

                    // NotificationType is an int on the base, separate from the string
                    // Discriminator, and the model does not tie the two together.
                    b.Property<int>("NotificationType")
                        .HasColumnName("NotificationType")
                        .HasColumnType("INTEGER");

                    // RootTelemetry is nullable TEXT on the base, so any subtype can carry it or
                    // leave it NULL.
                    b.Property<string>("RootTelemetry")
                        .HasColumnName("RootTelemetry")
                        .HasColumnType("TEXT");

                    // TimeStamp on notifications uses the capital-S spelling, as in the
                    // BrowserGuard table.
                    b.Property<DateTime>("TimeStamp")
                        .HasColumnName("TimeStamp")
                        .HasColumnType("TEXT");

                    // The string key covers the whole hierarchy, so an ID stays unique across all
                    // notification subtypes, not only within one.
                    b.HasKey("ID");

                    // All subtypes share the Notifications table, and no subtype has a table of
                    // its own.
                    b.ToTable("Notifications", (string)null);

                    // Each subtype's HasValue below sets its own string for this column. Two types
                    // sharing one value would make their rows impossible to tell apart on load.
                    b.HasDiscriminator<string>("Discriminator").HasValue("RawNotification");

                    // With one table for the whole hierarchy, a column used by a single subtype is
                    // NULL on rows of every other subtype. Subtype columns are therefore nullable
                    // in the table even when the CLR property, such as a bool or int, is not.
                    b.UseTphMappingStrategy();
                });

            // Holds override entries with a required Enabled flag and Type, and a Value that may
            // be NULL.
            modelBuilder.Entity("PelvaZo.Services.Dto.OverridableSettings", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Enabled")
                        .HasColumnName("Enabled")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Type")
                        .HasColumnName("Type")
                        .HasColumnType("INTEGER");

                    // Value is nullable TEXT, so an override may be stored without a value.
                    b.Property<string>("Value")
                        .HasColumnName("Value")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.ToTable("OverridableSettings", (string)null);
                });

            // ScamGuardChatThreadHistory is keyed by the string ThreadId with no value generation,
            // so the caller supplies the key and each ThreadId can occur only once.
            modelBuilder.Entity("PelvaZo.Services.Dto.ScamGuard.ScamGuardChatThreadHistory", b =>
                {
                    b.Property<string>("ThreadId")
                        .HasColumnType("TEXT");

                    // ChatThreadJson is required, so a thread row cannot be saved with it set to
                    // null.
                    b.Property<string>("ChatThreadJson")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // ThreadId is both the key and the only identifier, so writing the same thread
                    // again means updating its row, not inserting a new one.
                    b.HasKey("ThreadId");

                    b.ToTable("ScamGuardChatThreadHistory", (string)null);
                });

            // All window geometry values are nullable, so a row can exist before any window
            // position or size is known.
            modelBuilder.Entity("PelvaZo.Services.Dto.UiSettings", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // DeviceName is nullable TEXT alongside the geometry columns.
                    b.Property<string>("DeviceName")
                        .HasColumnType("TEXT")
                        .HasColumnName("DeviceName");

                    // The double? size and position values are stored as REAL, and NULL means the
                    // value has not been stored.
                    b.Property<double?>("WindowHeight")
                        .HasColumnType("REAL")
                        .HasColumnName("WindowHeight");

                    b.Property<double?>("WindowLeft")
                        .HasColumnType("REAL")
                        .HasColumnName("WindowLeft");

                    // WindowMaximized is bool?, so the column holds 1, 0 or NULL.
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

            // ArwThreatNotification adds DetectionId, ObjectName and ThreatName.
            // ValueGeneratedOnUpdateSometimes appears here on each property whose column another
            // subtype also maps. For example, DetectionId here and DetectionId on
            // ExploitBlockedNotification read and write the same Notifications.DetectionId column.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // Because the DetectionId column is shared, its meaning on a given row depends
                    // on the Discriminator value of that row.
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

                    // Rows of this type carry ArwThreatNotification in Discriminator. Changing
                    // that string here would leave existing rows holding the old value.
                    b.HasDiscriminator().HasValue("ArwThreatNotification");
                });

            // AutoRenewalFailedNotification maps only TimeRemaining, a column it shares with
            // LicenseExpiredNotification, which is why that property carries the shared-column
            // marker.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.AutoRenewalFailedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // The TimeSpan property is not nullable, but the TimeRemaining column stays
                    // NULL on rows of every other subtype except LicenseExpiredNotification.
                    b.Property<TimeSpan>("TimeRemaining")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeRemaining");

                    b.HasDiscriminator().HasValue("AutoRenewalFailedNotification");
                });

            // Of its six columns, only DetectionId is shared with other subtypes. AppDisplayName,
            // BlockedFileName, LayerText, ProtectionTechnique and Url belong to this type alone
            // and stay NULL on every other notification row.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ExploitBlockedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // AppDisplayName has no shared-column marker because no other subtype maps a
                    // column by that name.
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

                    // Url exists only on this subtype, and the only other Url in the model is
                    // inside the Amplitude EventProperties part, a different table.
                    b.Property<string>("Url")
                        .HasColumnType("TEXT")
                        .HasColumnName("Url");

                    b.HasDiscriminator().HasValue("ExploitBlockedNotification");
                });

            // All four shredder columns are unique to this subtype, so none of them carries the
            // shared-column marker.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.FileShredderNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // ShreddedFileCount and TotalFileCount are ints, so counts above 2147483647 do
                    // not fit.
                    b.Property<int>("ShreddedFileCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ShreddedFileCount");

                    // ShreddedSizeBytes is a long, so sizes past the int range, such as 5000000000
                    // bytes, fit without overflow.
                    b.Property<long>("ShreddedSizeBytes")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ShreddedSizeBytes");

                    // ShredderStatus is an int column. The model stores the number only.
                    b.Property<int>("ShredderStatus")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ShredderStatus");

                    b.Property<int>("TotalFileCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("TotalFileCount");

                    b.HasDiscriminator().HasValue("FileShredderNotification");
                });

            // Audience, Campaign, Content and Type have no explicit column name, so their columns
            // take the property names by convention. ExperimentId and Variant are shared with the
            // LicenseExpired, SecurityAdvisor and TrialLifecycle notifications.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.IrisNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("Audience")
                        .HasColumnType("TEXT");

                    b.Property<string>("Campaign")
                        .HasColumnType("TEXT");

                    // Category has an explicit column name, and no other notification subtype maps
                    // a Category column.
                    b.Property<string>("Category")
                        .HasColumnType("TEXT")
                        .HasColumnName("Category");

                    b.Property<string>("Content")
                        .HasColumnType("TEXT");

                    // ExperimentId carries the shared-column marker because four subtypes write to
                    // this one column.
                    b.Property<string>("ExperimentId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ExperimentId");

                    // TargetId is a non-nullable int on the type, but it is NULL on rows of other
                    // subtypes in the table.
                    b.Property<int>("TargetId")
                        .HasColumnType("INTEGER")
                        .HasColumnName("TargetId");

                    // Type here is a string on this subtype. The only other Type columns in the
                    // model are ints on separate tables.
                    b.Property<string>("Type")
                        .HasColumnType("TEXT");

                    b.Property<string>("Variant")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("Variant");

                    b.HasDiscriminator().HasValue("IrisNotification");
                });

            // LicenseExpiredNotification shares ExperimentId, Variant and TimeRemaining with other
            // subtypes, while AutoRenewEnabled and IsTrial are INTEGER flags of its own.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.LicenseExpiredNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // AutoRenewEnabled has no shared-column marker; it is written only for rows of
                    // this type.
                    b.Property<bool>("AutoRenewEnabled")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AutoRenewEnabled");

                    b.Property<string>("ExperimentId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ExperimentId");

                    // IsTrial is a bool stored as 1 or 0 on this type's rows and as NULL on other
                    // rows.
                    b.Property<bool>("IsTrial")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsTrial");

                    // TimeRemaining is the column shared with AutoRenewalFailedNotification, so
                    // both subtypes store their value in the same place.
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

            // Adds no columns, so a row of this type differs from a base row only by its
            // Discriminator value.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("MassUnquarantineCompletedNotification");
                });

            // MwacActionPromptedNotification maps four shared columns. Its MessageId is a uint,
            // while the Amsi and BlockedDriver prompt subtypes map a ulong to the same MessageId
            // column, so one INTEGER column holds values of both widths depending on which subtype
            // wrote the row.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MwacActionPromptedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // As a uint, MessageId can never be negative on this type.
                    b.Property<uint>("MessageId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("INTEGER")
                        .HasColumnName("MessageId");

                    b.Property<string>("ObjectName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ObjectName");

                    // RuleId is shared by seven subtypes in all, and every one of them marks it as
                    // a shared column.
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

            // FirewallAction and FirewallDirection are ints, and Name and Program are TEXT. None
            // of the four is shared, so all four stay NULL on other notification rows.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.OutgoingConnectionBlockedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("FirewallAction")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FirewallAction");

                    b.Property<int>("FirewallDirection")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FirewallDirection");

                    // Name is a column only this subtype uses in the Notifications table.
                    b.Property<string>("Name")
                        .HasColumnType("TEXT")
                        .HasColumnName("Name");

                    b.Property<string>("Program")
                        .HasColumnType("TEXT")
                        .HasColumnName("Program");

                    b.HasDiscriminator().HasValue("OutgoingConnectionBlockedNotification");
                });

            // Like the other subtypes without properties, this type exists in the table only as a
            // distinct discriminator value.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ProtectionDisabledNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ProtectionDisabledNotification");
                });

            // ObjectPath and QuarantineItemId are columns of its own. DetectionId, ThreatId and
            // ThreatName are shared with several other threat-related subtypes.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.QuarantineItemAddedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("DetectionId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("DetectionId");

                    // ObjectPath is distinct from ObjectName, the column the prompt and threat
                    // subtypes share, so the two names must not be confused in raw SQL.
                    b.Property<string>("ObjectPath")
                        .HasColumnType("TEXT")
                        .HasColumnName("ObjectPath");

                    b.Property<string>("QuarantineItemId")
                        .HasColumnType("TEXT")
                        .HasColumnName("QuarantineItemId");

                    // ThreatId is an int shared by seven subtypes, so its value is read through
                    // whichever subtype the Discriminator selects.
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

            // IsSnoozable is the only column of this subtype and is NULL on every other row.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RebootNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("IsSnoozable")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsSnoozable");

                    b.HasDiscriminator().HasValue("RebootNotification");
                });

            // RtpActionPromptedAmsiNotification maps eight properties, each to a column at least
            // one other subtype also uses, which is why every one carries the shared-column
            // marker. Its property set matches RtpActionPromptedBlockedDriverNotification exactly.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedAmsiNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // EventParameters is shared by four subtypes: the two action-prompted and the
                    // two threat variants with Amsi or BlockedDriver in their names.
                    b.Property<string>("EventParameters")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("EventParameters");

                    // Here MessageId is a ulong, which differs from the uint used by the Mwac and
                    // plain Rtp prompt subtypes on the same column.
                    b.Property<ulong>("MessageId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("INTEGER")
                        .HasColumnName("MessageId");

                    b.Property<string>("ObjectName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ObjectName");

                    // PromptOptions is shared only by this subtype and its BlockedDriver twin.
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

                    // ThreatType is an int shared by four subtypes, and it is NULL on rows of all
                    // the others.
                    b.Property<int>("ThreatType")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("INTEGER")
                        .HasColumnName("ThreatType");

                    b.HasDiscriminator().HasValue("RtpActionPromptedAmsiNotification");
                });

            // Repeats the property list of the Amsi subtype above with the same CLR types, so only
            // the Discriminator value tells the rows of the two types apart.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedBlockedDriverNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("EventParameters")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("EventParameters");

                    // The ulong MessageId matches its Amsi twin, so these two subtypes write
                    // values of the same width.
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

            // RtpActionPromptedNotification uses five of the shared columns, with MessageId as a
            // uint rather than a ulong. It has no EventParameters, PromptOptions or ThreatType, so
            // those columns stay NULL on its rows.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // This uint MessageId matches the width used by
                    // MwacActionPromptedNotification.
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

            // Maps DetectionId, EventParameters, ObjectName, RuleId, ThreatId, ThreatName and
            // ThreatType, the same seven properties as RtpThreatBlockedDriverNotification.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpThreatAmsiNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // DetectionId is one of the most widely shared columns: eight subtypes map it.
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

            // Mirrors the Amsi threat subtype above property for property, so only Discriminator
            // separates the rows of the two types.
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

            // Has the same columns as the two threat subtypes above, minus EventParameters and
            // ThreatType.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpThreatNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // It keeps DetectionId, so its rows share that column with the Arw, exploit,
                    // quarantine and website subtypes as well.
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

            // Declares no columns of its own.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanNewDownloadsNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ScanNewDownloadsNotification");
                });

            // AutoClean, HasDetections and PupOrPumOnly are bools stored as 1 or 0 on rows of this
            // type and as NULL on all others.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("AutoClean")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AutoClean");

                    // HasDetections is stored as its own flag and is not computed from any other
                    // column.
                    b.Property<bool>("HasDetections")
                        .HasColumnType("INTEGER")
                        .HasColumnName("HasDetections");

                    b.Property<bool>("PupOrPumOnly")
                        .HasColumnType("INTEGER")
                        .HasColumnName("PupOrPumOnly");

                    b.HasDiscriminator().HasValue("ScanNotification");
                });

            // Declares no columns of its own, so its rows fill only the base columns.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanReminderNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ScanReminderNotification");
                });

            // Maps only ExperimentId and Variant, both of them shared columns.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SecurityAdvisorNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("ExperimentId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ExperimentId");

                    // Variant is shared by the same four subtypes as ExperimentId.
                    b.Property<string>("Variant")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("Variant");

                    b.HasDiscriminator().HasValue("SecurityAdvisorNotification");
                });

            // DisplayWhenUiVisible is the only column of this subtype.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SupportToolNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // It is a non-nullable bool on the type, but the column is NULL on other rows.
                    b.Property<bool>("DisplayWhenUiVisible")
                        .HasColumnType("INTEGER")
                        .HasColumnName("DisplayWhenUiVisible");

                    b.HasDiscriminator().HasValue("SupportToolNotification");
                });

            // LifecycleNotificationType is an int column of its own, while ExperimentId and
            // Variant are shared.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.TrialLifecycleNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("ExperimentId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ExperimentId");

                    // LifecycleNotificationType carries no shared-column marker because only this
                    // subtype maps it.
                    b.Property<int>("LifecycleNotificationType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("LifecycleNotificationType");

                    b.Property<string>("Variant")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("Variant");

                    b.HasDiscriminator().HasValue("TrialLifecycleNotification");
                });

            // Declares no columns of its own, like the update and VPN reconnect subtypes that
            // follow.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.TrialResetNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("TrialResetNotification");
                });

            // Declares no columns of its own.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.UpdateNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("UpdateNotification");
                });

            // AutoConnectReason is this subtype's only column, an int that is NULL on every other
            // row.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnAutoConnectNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("AutoConnectReason")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AutoConnectReason");

                    b.HasDiscriminator().HasValue("VpnAutoConnectNotification");
                });

            // ConnectionState is an int column used only by this subtype.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnConnectionNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("ConnectionState")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ConnectionState");

                    b.HasDiscriminator().HasValue("VpnConnectionNotification");
                });

            // Declares no columns of its own.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnReconnectFromPauseNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("VpnReconnectFromPauseNotification");
                });

            // ProcessPath is shared with WebsiteBlockedNotification. Value has no explicit column
            // name, and no other notification subtype maps a Value column.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WebcamAccessNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("ProcessPath")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ProcessPath");

                    // Value falls back to the conventional column name Value, with TEXT storage.
                    b.Property<string>("Value")
                        .HasColumnType("TEXT");

                    b.HasDiscriminator().HasValue("WebcamAccessNotification");
                });

            // WebsiteBlockedNotification has the most columns of any subtype here, ten, and only
            // DetectionId and ProcessPath among them are shared.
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

                    // Direction and Disposition are bools, so on this type's rows each column
                    // holds only 1 or 0.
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

                    // Port is a non-nullable int on the type, and no range is declared, so any int
                    // value is stored as given.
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

                    // ThreatCategory is an int used only by this subtype, unlike ThreatType, which
                    // four subtypes share.
                    b.Property<int>("ThreatCategory")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ThreatCategory");

                    b.HasDiscriminator().HasValue("WebsiteBlockedNotification");
                });

            // Declares no columns of its own.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WelcomeToMb5Notification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("WelcomeToMb5Notification");
                });

            // Declares no columns of its own, the last of the notification subtypes.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WhatsNewNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("WhatsNewNotification");
                });

            // Declares the relationship for WebcamAccessEvent, whose columns were declared
            // earlier.
            modelBuilder.Entity("PelvaZo.Core.Models.WebcamAccessEvent", b =>
                {
                    // The foreign key is required and deletes cascade. Deleting an app also
                    // deletes the events EF Core is tracking for it, and the delete rule on the
                    // key removes the app's remaining event rows in the database. An event cannot
                    // be saved without a WebcamAccessAppId.
                    b.HasOne("PelvaZo.Core.Models.WebcamAccessApp", "WebcamAccessApp")
                        .WithMany("AccessEvents")
                        .HasForeignKey("WebcamAccessAppId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // WebcamAccessApp is the navigation on the event side. Its collection side,
                    // AccessEvents, is declared at the end of the method.
                    b.Navigation("WebcamAccessApp");
                });

            // Attaches 24 AdvisorItemState parts, each owned by the history row and split into the
            // AdvisorHistory table. Each part uses AdvisorHistoryID as both its key and its
            // foreign key to the owner, so every history row has exactly one of each part, all
            // sharing the owner's ID.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
                {
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "AntiVirusPrograms", b1 =>
                        {
                            // AdvisorHistoryID maps onto the owner's key column, so the part adds
                            // no separate key column to the table.
                            b1.Property<Guid>("AdvisorHistoryID")
                                .HasColumnType("TEXT");

                            // Ignored and State become columns named after the navigation,
                            // AntiVirusPrograms_Ignored and AntiVirusPrograms_State. The same
                            // prefix rule produces the EventProperties_ columns that Up adds.
                            b1.Property<bool>("Ignored")
                                .HasColumnType("INTEGER");

                            b1.Property<int>("State")
                                .HasColumnType("INTEGER");

                            b1.HasKey("AdvisorHistoryID");

                            // Naming the owner's table here is what splits the part into
                            // AdvisorHistory instead of giving it a table of its own.
                            b1.ToTable("AdvisorHistory");

                            // WithOwner links the part's key back to its history row, so the
                            // part's columns are written and removed together with that row.
                            b1.WithOwner()
                                .HasForeignKey("AdvisorHistoryID");
                        });

                    // BrowserGuard here is a navigation on AdvisorHistory, unrelated to the
                    // BrowserGuard table of BrowserGuardDetectionCount. Its columns are
                    // BrowserGuard_Ignored and BrowserGuard_State inside AdvisorHistory.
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

                    // Each block repeats the same three-property shape. Only the navigation name,
                    // and with it the column prefix, changes, giving for example DFPScan_Ignored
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

                    // IDTPActivation keeps its capitals in the prefix, so its columns are
                    // IDTPActivation_Ignored and IDTPActivation_State.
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

                    // RecentScans stores Ignored and State like every other part, so each part
                    // keeps its own flag apart from the others.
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

                    // The navigation RemoteDesktopPrograms shares its name with a string property
                    // in UserProperties on a different table; the two are unrelated.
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

                    // WebcamMonitoring and the following WebcamMonitoringEnable are separate
                    // parts. Their column pairs, such as WebcamMonitoring_State and
                    // WebcamMonitoringEnable_State, do not collide, because each name is built
                    // whole from its own navigation.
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

                    // WindowsUpdates is the last of the 24 parts. Adding a 25th part would add two
                    // more columns to AdvisorHistory through a later migration.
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

                    // Each owned navigation is marked required, which makes the part's columns
                    // non-nullable. Every part must therefore be set before a history row is
                    // saved.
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

                    // With this last required navigation, all 24 parts are required, and the table
                    // carries 48 part columns besides ID, ChangedItemType and Timestamp.
                    b.Navigation("WindowsUpdates")
                        .IsRequired();
                });

            // Splits EventProperties and UserProperties into the AmplitudeEvents table, each keyed
            // by AmplitudeEventID, which takes the event's ID.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // EventProperties holds the per-event fields. Its columns are named
                    // EventProperties_ followed by the property name, the naming that the columns
                    // added in Up follow.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeEventProperties", "EventProperties", b1 =>
                        {
                            // AmplitudeEventID maps onto the event's ID column, so the part needs
                            // no column of its own for its key.
                            b1.Property<Guid>("AmplitudeEventID")
                                .HasColumnType("TEXT");

                            b1.Property<string>("Action")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "action");

                            b1.Property<string>("ActionFilter")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "actionFilter");

                            b1.Property<string>("Audience")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "audience");

                            // BreachesFound is one of the five properties Up adds a column for.
                            // Its int? type matches the nullable INTEGER column created there, and
                            // breachesFound is only an annotation, not the column name.
                            b1.Property<int?>("BreachesFound")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "breachesFound");

                            b1.Property<string>("Campaign")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "campaign");

                            b1.Property<string>("Category")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "category");

                            b1.Property<string>("Content")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "content");

                            // CtaName and DaysRemaining carry snake_case JSON names, cta_name and
                            // days_remaining, while most neighbouring properties use camelCase
                            // names.
                            b1.Property<string>("CtaName")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "cta_name");

                            // DaysRemaining and DaysSincePurchase are strings, not numbers, so a
                            // value such as 12 is stored as text and sorts as text, placing 100
                            // before 12.
                            b1.Property<string>("DaysRemaining")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "days_remaining");

                            b1.Property<string>("DaysSincePurchase")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "daysSincePurchase");

                            // DfpReportStatus is the string property behind the nullable TEXT
                            // column that Up adds.
                            b1.Property<string>("DfpReportStatus")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "dfpReportStatus");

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

                            // FileSize and TotalSize are long?, so byte counts beyond the int
                            // range fit, while FilesNumber stays int?.
                            b1.Property<long?>("FileSize")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "fileSize");

                            b1.Property<int?>("FilesNumber")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "filesNumber");

                            b1.Property<string>("FilesScannedShown")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "filesScannedShown");

                            b1.Property<string>("IdtpStatus")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "idtpStatus");

                            b1.Property<string>("IsFirstActivation")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "isFirstActivation");

                            b1.Property<string>("IssuesResolvedShown")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "issuesResolvedShown");

                            b1.Property<string>("ItemsFilter")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "itemsFilter");

                            // ItemsScanned is the int? property behind the INTEGER column that Up
                            // adds.
                            b1.Property<int?>("ItemsScanned")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "itemsScanned");

                            b1.Property<string>("Page")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "page");

                            // The volume-used values come in New and Prev pairs for premium,
                            // privacy and UI. Each pair is two independent nullable columns, and
                            // nothing links them.
                            b1.Property<int?>("PremiumVolumeUsedNew")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "premiumVolumeUsedNew");

                            b1.Property<int?>("PremiumVolumeUsedPrev")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "premiumVolumeUsedPrev");

                            b1.Property<int?>("PrivacyVolumeUsedNew")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "privacyVolumeUsedNew");

                            b1.Property<int?>("PrivacyVolumeUsedPrev")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "privacyVolumeUsedPrev");

                            b1.Property<string>("ProcessesMonitoredShown")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "processesMonitoredShown");

                            b1.Property<string>("Reason")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "reason");

                            // Recommendations is the TEXT property that Up adds a column for.
                            // Adding it changes no other column of the table.
                            b1.Property<string>("Recommendations")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "recommendations");

                            // ScanDurationSec is the last of the five properties Up adds, stored
                            // as a nullable INTEGER.
                            b1.Property<int?>("ScanDurationSec")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "scanDurationSec");

                            b1.Property<string>("ScanTrigger")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "scanTrigger");

                            b1.Property<string>("ScanType")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "scanType");

                            b1.Property<string>("ShredErrors")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "shredErrors");

                            b1.Property<string>("Source")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "source");

                            b1.Property<string>("Spotlight")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "spotlight");

                            b1.Property<string>("SubscriptionId")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "subscriptionId");

                            b1.Property<string>("Tab")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "tab");

                            b1.Property<string>("ThreadId")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "threadId");

                            b1.Property<string>("ThreatsBlockedShown")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "threatsBlockedShown");

                            // ThreatsFound and ThreatsQuarantined are strings, so their values are
                            // stored as text rather than as numbers.
                            b1.Property<string>("ThreatsFound")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "threatsFound");

                            b1.Property<string>("ThreatsQuarantined")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "threatsQuarantined");

                            b1.Property<long?>("TotalSize")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "totalSize");

                            b1.Property<string>("TransactionSource")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "transactionSource");

                            b1.Property<string>("Type")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "type");

                            b1.Property<int?>("UIVolumeUsedNew")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "uiVolumeUsedNew");

                            b1.Property<int?>("UIVolumeUsedPrev")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "uiVolumeUsedPrev");

                            b1.Property<string>("Url")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "url");

                            b1.Property<string>("Value")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "value");

                            b1.Property<string>("Variant")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "variant");

                            b1.Property<string>("Verdict")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "verdict");

                            b1.Property<string>("WhatsNewVersion")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "whatsNewVersion");

                            // The part's key is shared with the event's ID, so each event row
                            // carries exactly one EventProperties part.
                            b1.HasKey("AmplitudeEventID");

                            // Naming AmplitudeEvents here keeps the part in the owner's table,
                            // which is why Up adds columns to that table rather than creating a
                            // new one.
                            b1.ToTable("AmplitudeEvents");

                            // The part as a whole carries the JSON name event_properties as an
                            // annotation. Its columns still use the EventProperties_ prefix.
                            b1.HasAnnotation("Relational:JsonPropertyName", "event_properties");

                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");
                        });

                    // UserProperties holds the user-level fields in the same table, with columns
                    // prefixed UserProperties_. Its JSON names often differ from its property
                    // names. For example, AntiVirus is annotated AV, and the Settings properties
                    // carry names that begin with Settings: followed by a space.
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

                            // The property AntiVirus carries the short annotated name AV, while
                            // its column name follows the property name.
                            b1.Property<string>("AntiVirus")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "AV");

                            b1.Property<string>("Architecture")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "Architecture");

                            b1.Property<string>("DeviceName")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "DeviceName");

                            b1.Property<string>("FreeMonthlyScan")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "FreeMonthlyScan");

                            b1.Property<string>("IdentityState")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "IdentityState");

                            b1.Property<string>("InstallationToken")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "InstallationToken");

                            // LicenseStatePremium here is a string inside UserProperties,
                            // unrelated to the LicenseStatePremium property of the aggregate
                            // entries, which maps to a LicenseState column with a default.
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

                            // The Settings flags are bool?, so a stored row tells apart true (1),
                            // false (0) and not stored (NULL).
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

                            // SettingsManualScanPerformance is annotated ScanManualPerformance,
                            // with the words in a different order from the property name.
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

                            // SettingsNotificationCloseAfterInterval is a string, so the interval
                            // is kept as text rather than as a TimeSpan.
                            b1.Property<string>("SettingsNotificationCloseAfterInterval")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationCloseAfter");

                            b1.Property<bool?>("SettingsNotificationMonthlySecuritySummaryEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationMonthlySecuritySummary");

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

                            // The reminder interval and reminder days settings are strings, so
                            // they keep whatever text form the setter produced.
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

                            b1.Property<bool?>("SettingsNotificationWFCBlocked")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationWFCBlocked");

                            b1.Property<bool?>("SettingsNotificationWebcamAccess")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationWebcamAccess");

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

                            // SettingsScanDetectionsPums and SettingsScanDetectionsPups are
                            // strings, not bools, unlike most neighbouring Settings properties.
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

                            // SettingsThreatIntelligencePeriod is a string, while
                            // SettingsThreatIntelligenceEnabled beside it is a bool?.
                            b1.Property<string>("SettingsThreatIntelligencePeriod")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: ThreatIntelligencePeriod");

                            // SettingsThreatStatisticsTelemetryUsageEnabled is annotated with the
                            // name ThreatStatisticsAndUsageTelemetry, worded differently from the
                            // property.
                            b1.Property<bool?>("SettingsThreatStatisticsTelemetryUsageEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: ThreatStatisticsAndUsageTelemetry");

                            b1.Property<bool?>("SettingsWindowsStartupLaunchBackgroundEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: WindowsStartupLaunchBackground");

                            // The part's key is again the event's ID, so each event has exactly
                            // one UserProperties part.
                            b1.HasKey("AmplitudeEventID");

                            b1.ToTable("AmplitudeEvents");

                            // The part carries the JSON name user_properties as an annotation, the
                            // counterpart of event_properties above.
                            b1.HasAnnotation("Relational:JsonPropertyName", "user_properties");

                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");
                        });

                    // Both owned navigations are required, so every AmplitudeEvent must carry an
                    // EventProperties and a UserProperties object when saved. The properties
                    // inside them can still be null, as the five new columns allow.
                    b.Navigation("EventProperties")
                        .IsRequired();

                    b.Navigation("UserProperties")
                        .IsRequired();
                });

            // Completes the one-to-many link: AccessEvents is the collection side of the
            // WebcamAccessEvent relationship declared earlier, and the cascade rule there removes
            // its members along with the app.
            modelBuilder.Entity("PelvaZo.Core.Models.WebcamAccessApp", b =>
                {
                    b.Navigation("AccessEvents");
                });
            #pragma warning restore 612, 618
        }
    }
}
