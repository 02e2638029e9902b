/*
 * Adds the WebcamMonitoringEnable item to the stored advisor history by creating two non-null
 * columns on the AdvisorHistory table, and removes them again when the migration is reverted. Up
 * gives each new column a default, so rows already in the table get a value the moment the NOT
 * NULL column appears. Down drops the same two columns, which returns the table to the shape it
 * had before. BuildTargetModel describes the whole entity model as it stands once this migration
 * is applied, including the new owned WebcamMonitoringEnable state. The column names in Up must
 * match the names that owned-type mapping produces in that model, which is the navigation name, an
 * underscore, then the property name.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <summary>
    /// The context type ties this migration to AppDbContext, so it only runs against databases
    /// managed by that context. The identifier in the Migration attribute is what EF Core writes to
    /// its history table after Up succeeds, and it also sets where this migration falls in the
    /// sequence. Renaming it after it has been applied would make EF Core treat it as a new,
    /// unapplied migration.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20260227100521_AddedAdvisorHistoryWebcamMonitoringEnable")]
    public class AddedAdvisorHistoryWebcamMonitoringEnable : Migration
    {
        /// <summary>
        /// Each of the two column additions runs as its own ALTER step. Both columns are declared
        /// non-nullable, so a default is required: without one, adding a NOT NULL column to a table
        /// that already holds rows would have no value to put in those rows.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The boolean is stored in an INTEGER column. The default of false means every
            // AdvisorHistory row that existed before this migration reads back with
            // WebcamMonitoringEnable_Ignored as false, which matches a newly created CLR bool.
            migrationBuilder.AddColumn<bool>(
                name: "WebcamMonitoringEnable_Ignored",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            // Existing rows get State 0, the same value a new int has in C#. So a history row
            // written before this migration and loaded afterwards looks the same as a row whose
            // webcam item was never set.
            migrationBuilder.AddColumn<int>(
                name: "WebcamMonitoringEnable_State",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }

        /// <summary>
        /// Down must undo exactly what Up added, and nothing more, so that running Up again
        /// afterwards leaves the table as it was. The two drops are independent of each other, so
        /// their order does not matter.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored Ignored flag. If Up runs again later, each
            // row gets false back, not the value it held before the rollback.
            migrationBuilder.DropColumn(
                name: "WebcamMonitoringEnable_Ignored",
                table: "AdvisorHistory");

            // As with the Ignored column, State values are lost here. Re-applying Up refills every
            // row with 0.
            migrationBuilder.DropColumn(
                name: "WebcamMonitoringEnable_State",
                table: "AdvisorHistory");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The ProductVersion annotation only records which EF Core version built the model. It
            // adds nothing to the schema and is not compared when checking tables.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.4");

            // The entity type is BrowserGuardDetectionCount, but its rows live in a table named
            // BrowserGuard. Raw SQL against this data must use the table name, not the class name.
            modelBuilder.Entity("PelvaZo.Services.BrowserGuardDetectionCount", b =>
                {
                    // This is the only key in this model declared as a long. With
                    // ValueGeneratedOnAdd on an integer key, the database assigns the number when
                    // the row is inserted, so new entities should be added with ID left at 0.
                    b.Property<long>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // The four counters are declared as uint, so the CLR side cannot hold a
                    // negative count, while the store type is a plain INTEGER. The explicit column
                    // names here are identical to the property names, so renaming a property alone
                    // would still keep the old column name.
                    b.Property<uint>("AdsTrackers")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AdsTrackers");

                    b.Property<uint>("Malware")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Malware");

                    b.Property<uint>("Scams")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Scams");

                    // The timestamp is stored as TEXT, so the database holds and compares it as a
                    // string rather than as a number.
                    b.Property<DateTime>("TimeStamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeStamp");

                    b.Property<uint>("UserBlocks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("UserBlocks");

                    b.HasKey("ID");

                    // Passing a null schema keeps the table in the default schema. The same
                    // pattern is used for every ToTable call on the top-level entities in this
                    // model.
                    b.ToTable("BrowserGuard", (string)null);
                });

            // Rows hold an Initialized flag, an IsLicensed flag and an integer Type, keyed by a
            // Guid.
            modelBuilder.Entity("PelvaZo.Services.Dto.ControllerConfigurationState", b =>
                {
                    // For Guid keys marked ValueGeneratedOnAdd, EF Core creates a new Guid on the
                    // client when an entity is added with Guid.Empty as its key. The value is then
                    // stored as TEXT. The same holds for each Guid key below that carries this
                    // setting.
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Initialized")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Initialized");

                    // Booleans in this model are stored in INTEGER columns, so a true flag is held
                    // as 1 and false as 0.
                    b.Property<bool>("IsLicensed")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsLicensed");

                    b.Property<int>("Type")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Type");

                    b.HasKey("ID");

                    b.ToTable("ControllerConfigurationStates", (string)null);
                });

            // This block only sets the scalar columns of AdvisorHistory and names its table. The
            // 23 owned item states that also live in this table are configured in a second Entity
            // call for the same type further down. EF Core merges the two calls into one entity,
            // so a change to the table must be kept in step across both.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // ChangedItemType is a plain int column with no default, so every history row
                    // must supply one when it is written.
                    b.Property<int>("ChangedItemType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ChangedItemType");

                    // On this entity the property is spelled Timestamp. The BrowserGuard and
                    // notification tables spell theirs TimeStamp, so code that copies values
                    // between them has to match the exact spelling.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("Timestamp");

                    b.HasKey("ID");

                    b.ToTable("AdvisorHistory", (string)null);
                });

            // Each string property on AmplitudeEvent carries two names. HasColumnName sets the
            // database column, and the Relational:JsonPropertyName annotation records a separate
            // snake_case name. For example, AppVersion is stored in column AppVersion and
            // annotated app_version.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // Unlike most Guid keys here, this one also sets its column name explicitly.
                    // It still resolves to ID, so the table's key column is unchanged.
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    b.Property<string>("AppVersion")
                        .HasColumnType("TEXT")
                        .HasColumnName("AppVersion")
                        .HasAnnotation("Relational:JsonPropertyName", "app_version");

                    // DeviceId follows the same pattern: the column is DeviceId and the annotated
                    // name is device_id. All of these string columns are nullable, since no
                    // IsRequired appears on them.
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

                    // Timestamp is the only non-key property on this entity with no JSON name
                    // annotation. It is stored as TEXT like the other DateTime columns.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("Timestamp");

                    b.HasKey("ID");

                    b.ToTable("AmplitudeEvents", (string)null);
                });

            // This entity spells its key Id rather than ID, so code or SQL that assumes one
            // spelling across all tables will not match here.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.StatisticalTelemetryAggregateEntry", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("Id");

                    // The date is stored as TEXT. Nothing in this mapping makes Date unique, so
                    // more than one row may carry the same day.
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
                    // and the column has a database default of "Unknown". Because a default is
                    // set, EF Core marks the property as generated on add. If a new row leaves the
                    // property at its CLR default of null, EF Core leaves it out of the INSERT and
                    // the stored value becomes "Unknown".
                    b.Property<string>("LicenseStatePremium")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue("Unknown")
                        .HasColumnName("LicenseState");

                    // The counters from here to WebBlocksCount are all non-nullable int columns
                    // with no default. A new row always writes them, so any counter left untouched
                    // in C# is stored as 0.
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

                    // The property is spelled ScheduleScansCount, while the detection counter
                    // below is ScheduledScansDetectionCount. Each column name repeats its own
                    // property's spelling exactly.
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

            // Holds the times of the last block, the last manual scan, the last scan detection and
            // the last scheduled scan, keyed by a Guid. All four are non-nullable DateTime
            // columns, so a row always carries a value for each, even if no such event has
            // happened.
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

                    // Here the property name and column name differ. The property
                    // LastScheduleScanTime reads and writes the column LastScheduledScanTime, so
                    // raw SQL must use the column spelling.
                    b.Property<DateTime>("LastScheduleScanTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("LastScheduledScanTime");

                    b.HasKey("ID");

                    b.ToTable("StatisticalTelemetryCumulativeValues", (string)null);
                });

            // Holds the tuning values for sending and keeping telemetry. Each value's unit is part
            // of its name: minutes for the batch timer, a count and megabytes for batch limits,
            // seconds for retry and timeout, and days for how long stored events are kept.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.TelemetrySettings", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // All seven settings are non-nullable int columns, so each stored row must
                    // define every one of them.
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

                    // HasData makes this row part of the model itself. A database built through
                    // migrations therefore holds exactly this one row under this fixed key.
                    // Changing any value here makes the next migration emit an update for that row
                    // instead of leaving it to runtime code. As seeded, batches go out every 5
                    // minutes, with at most 1000 events or 1 MB per request, up to 5 retries 1
                    // second apart, a 100 second timeout, and events kept for 30 days.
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

            // Stores a single AreNotificationsViewed flag, keyed by a Guid.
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

            // Holds per-type notification settings: Enabled, a repeat Interval, the
            // NextDisplayTime, and the NotificationType they apply to.
            modelBuilder.Entity("PelvaZo.Services.Dto.NotificationSettings", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Enabled")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Enabled");

                    // The TimeSpan Interval is stored as TEXT, not as a count of ticks, so it is
                    // held as a string in the database.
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

            // RawNotification is the root of a hierarchy stored in one table. Its key is a string
            // with no value generation, so the code creating a notification must set ID before
            // saving. Two notifications with the same ID cannot both be stored.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RawNotification", b =>
                {
                    b.Property<string>("ID")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // The discriminator is required. Each row stores the name of its concrete
                    // notification type here, and EF Core uses that name to choose which class to
                    // create when reading.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsRead")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsRead");

                    b.Property<int>("NotificationType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("NotificationType");

                    // RootTelemetry is a nullable text column shared by every notification type,
                    // since it is defined on the root.
                    b.Property<string>("RootTelemetry")
                        .HasColumnType("TEXT")
                        .HasColumnName("RootTelemetry");

                    b.Property<DateTime>("TimeStamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeStamp");

                    b.HasKey("ID");

                    // Every notification type below is stored in this single Notifications table.
                    // A column that belongs to only some types stays empty in rows of the other
                    // types.
                    b.ToTable("Notifications", (string)null);

                    // A row written as a plain RawNotification stores "RawNotification" in the
                    // discriminator. Every derived type below registers its own string, and a row
                    // whose discriminator matches none of them cannot be loaded as a known type.
                    b.HasDiscriminator<string>("Discriminator").HasValue("RawNotification");

                    // Table-per-hierarchy is what puts all the derived types into the one
                    // Notifications table above, rather than giving each type its own table.
                    b.UseTphMappingStrategy();
                });

            // Holds typed override entries, each with an Enabled flag, an int Type and a nullable
            // string Value, keyed by a Guid.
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

            // The key is the string ThreadId and no value generation is set, so callers must
            // supply it. Saving a second row with the same ThreadId conflicts with the first.
            // These properties have no HasColumnName, so their column names are simply the
            // property names.
            modelBuilder.Entity("PelvaZo.Services.Dto.ScamGuard.ScamGuardChatThreadHistory", b =>
                {
                    b.Property<string>("ThreadId")
                        .HasColumnType("TEXT");

                    // ChatThreadJson is required, so a thread row cannot be saved with null
                    // content. The thread itself is held as one text value.
                    b.Property<string>("ChatThreadJson")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("ThreadId");

                    b.ToTable("ScamGuardChatThreadHistory", (string)null);
                });

            // All window values are nullable, so a row can exist before any window position or
            // size has been recorded. In that case the REAL and INTEGER columns simply hold NULL.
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

            // This type adds three columns: DetectionId, ObjectName and ThreatName. Each of them
            // is also declared by at least one other notification type, so rows of those types
            // share the same physical column.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // ValueGeneratedOnUpdateSometimes appears here only on properties whose column
                    // name is declared by more than one notification type. Properties unique to
                    // one type, such as AppDisplayName on the exploit notification, lack it.
                    // Renaming or retyping a shared column for one type therefore affects every
                    // other type that maps to it.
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

            // TimeRemaining is declared here and again on LicenseExpiredNotification, and both map
            // to the same TimeRemaining column. That is why it carries the shared-column flag.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.AutoRenewalFailedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<TimeSpan>("TimeRemaining")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeRemaining");

                    b.HasDiscriminator().HasValue("AutoRenewalFailedNotification");
                });

            // Of the six properties on this type, only DetectionId is shared with other
            // notifications. AppDisplayName, BlockedFileName, LayerText, ProtectionTechnique and
            // Url appear on no other type, so they map to columns used by this type alone.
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

            // Every property here is unique to this type, so none carries the shared-column flag.
            // In rows of any other notification type, these four columns stay empty.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.FileShredderNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("ShreddedFileCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ShreddedFileCount");

                    // ShreddedSizeBytes is a long stored as INTEGER, which gives room for byte
                    // totals beyond the int range used by the two file counts.
                    b.Property<long>("ShreddedSizeBytes")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ShreddedSizeBytes");

                    // The file counts and the status are plain int columns. TotalFileCount and
                    // ShreddedFileCount are stored separately, so any relation between them is not
                    // enforced by the table.
                    b.Property<int>("ShredderStatus")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ShredderStatus");

                    b.Property<int>("TotalFileCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("TotalFileCount");

                    b.HasDiscriminator().HasValue("FileShredderNotification");
                });

            // Audience, Campaign, Content and Type have no HasColumnName, so their columns take
            // the property names as they are. Category and TargetId set their names explicitly,
            // and ExperimentId and Variant are shared with other notification types.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.IrisNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // These text columns are nullable. An IrisNotification row may leave any of
                    // them empty.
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

                    // TargetId is non-nullable in C#. In the shared table it still has to hold
                    // nothing for other notification types, because their rows never write it.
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

            // LicenseExpiredNotification shares three of its columns with other types:
            // ExperimentId, TimeRemaining and Variant. AutoRenewEnabled and IsTrial belong to it
            // alone.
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

            // This type declares no properties of its own. Its rows differ from the other
            // notifications only by the discriminator string, and they carry the base columns.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("MassUnquarantineCompletedNotification");
                });

            // MessageId is a uint here, while both RtpActionPrompted*BlockedDriver and Amsi
            // variants declare it as ulong. All of them map to the same MessageId INTEGER column,
            // so a value stored by one type is read back with whichever width the loading type
            // declares.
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

                    // RuleId, ObjectName and ThreatName are shared with the Rtp notification types
                    // below. A change to any of them has to keep the same column name and a
                    // compatible type across all those types.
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

            // ProtectionDisabledNotification adds no columns. Reading a row back depends only on
            // its discriminator value.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ProtectionDisabledNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ProtectionDisabledNotification");
                });

            // QuarantineItemId and ObjectPath belong only to this type. DetectionId, ThreatId and
            // ThreatName share columns with the threat notifications.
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

                    // ThreatId is an int shared across several Rtp types and this one. All of them
                    // read the same ThreatId column.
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

            // IsSnoozable is the only extra column. It is unique to reboot notifications, so it
            // carries no shared-column flag.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RebootNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("IsSnoozable")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsSnoozable");

                    b.HasDiscriminator().HasValue("RebootNotification");
                });

            // This type and RtpActionPromptedBlockedDriverNotification declare the same eight
            // properties with the same types and column names. Rows of either type therefore fill
            // exactly the same set of columns and are told apart only by the discriminator.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedAmsiNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // EventParameters is a nullable text column. It is shared by the four Rtp
                    // types that declare it, two of the action-prompted types and two of the
                    // threat types.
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

                    // PromptOptions is declared only by the two RtpActionPrompted types that also
                    // carry EventParameters, and both store it in the same int column.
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

            // The mapping matches RtpActionPromptedAmsiNotification property for property,
            // including the ulong MessageId. Only the discriminator string below separates the
            // two.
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

            // Compared with the Amsi and BlockedDriver variants, this type has no EventParameters,
            // PromptOptions or ThreatType. Its MessageId is a uint rather than a ulong, but it
            // still maps to the same shared column.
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

            // The threat Amsi type carries DetectionId and EventParameters, unlike the plain
            // RtpThreatNotification. Apart from its discriminator, it matches
            // RtpThreatBlockedDriverNotification column for column.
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

                    // ThreatType is shared by four Rtp types, the two action-prompted ones with
                    // EventParameters and the two threat ones. All four store it in one int
                    // column.
                    b.Property<int>("ThreatType")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("INTEGER")
                        .HasColumnName("ThreatType");

                    b.HasDiscriminator().HasValue("RtpThreatAmsiNotification");
                });

            // RtpThreatBlockedDriverNotification declares the same seven properties as
            // RtpThreatAmsiNotification, so the two are told apart only by the discriminator.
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

            // The plain threat type maps DetectionId, ObjectName, RuleId, ThreatId and ThreatName,
            // all columns shared with other types. It has no EventParameters or ThreatType.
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

            // ScanNewDownloadsNotification adds no columns of its own, so its rows hold only the
            // base RawNotification fields and the discriminator.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanNewDownloadsNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ScanNewDownloadsNotification");
                });

            // AutoClean, HasDetections and PupOrPumOnly are boolean columns used only by scan
            // notifications. Like all booleans here, they are stored as 0 or 1.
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

            // The scan reminder type stores nothing beyond the base fields.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanReminderNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ScanReminderNotification");
                });

            // SecurityAdvisorNotification carries only ExperimentId and Variant. Both share their
            // columns with the Iris, LicenseExpired and TrialLifecycle notification types.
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

            // DisplayWhenUiVisible is the single extra flag for this type and is not shared.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SupportToolNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("DisplayWhenUiVisible")
                        .HasColumnType("INTEGER")
                        .HasColumnName("DisplayWhenUiVisible");

                    b.HasDiscriminator().HasValue("SupportToolNotification");
                });

            // LifecycleNotificationType is unique to this type. ExperimentId and Variant reuse the
            // shared columns described above.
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

            // The trial reset type has no extra columns.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.TrialResetNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("TrialResetNotification");
                });

            // Update notifications carry only the base fields and their discriminator.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.UpdateNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("UpdateNotification");
                });

            // AutoConnectReason is an int column used only by this type.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnAutoConnectNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("AutoConnectReason")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AutoConnectReason");

                    b.HasDiscriminator().HasValue("VpnAutoConnectNotification");
                });

            // ConnectionState is an int column used only by VPN connection notifications.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnConnectionNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("ConnectionState")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ConnectionState");

                    b.HasDiscriminator().HasValue("VpnConnectionNotification");
                });

            // This VPN type adds no columns of its own.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnReconnectFromPauseNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("VpnReconnectFromPauseNotification");
                });

            // ProcessPath is shared with WebsiteBlockedNotification. Value has no HasColumnName,
            // so it maps to a column named Value in the Notifications table.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WebcamAccessNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("ProcessPath")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ProcessPath");

                    b.Property<string>("Value")
                        .HasColumnType("TEXT");

                    b.HasDiscriminator().HasValue("WebcamAccessNotification");
                });

            // Of the ten properties on this type, DetectionId and ProcessPath are shared with
            // other notifications; the remaining eight belong to it alone. Direction and
            // Disposition are stored as booleans rather than as enumerations, so each holds only
            // one of two values.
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

                    // Port is a non-nullable int in C#. In rows of every other notification type,
                    // its column is left empty.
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

            // WelcomeToMb5Notification stores only the base fields and its discriminator.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WelcomeToMb5Notification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("WelcomeToMb5Notification");
                });

            // The what's-new type is the last notification type in the hierarchy, and it too adds
            // no columns.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WhatsNewNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("WhatsNewNotification");
                });

            // This second configuration of AdvisorHistory adds its owned item states. Each OwnsOne
            // maps one AdvisorItemState into the AdvisorHistory table itself, as a pair of columns
            // prefixed by the navigation name, rather than into a separate table. The order of
            // these blocks has no effect on the resulting schema.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
                {
                    // Because the owned state shares the owner's table, its Ignored and State
                    // properties become the columns AntiVirusPrograms_Ignored and
                    // AntiVirusPrograms_State. This is the same naming that gives
                    // WebcamMonitoringEnable_Ignored and WebcamMonitoringEnable_State in Up.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "AntiVirusPrograms", b1 =>
                        {
                            // AdvisorHistoryID is a shadow key on the owned type that is not a
                            // separate column. It shares the owner's ID column, which is what ties
                            // each state to its own history row.
                            b1.Property<Guid>("AdvisorHistoryID")
                                .HasColumnType("TEXT");

                            b1.Property<bool>("Ignored")
                                .HasColumnType("INTEGER");

                            b1.Property<int>("State")
                                .HasColumnType("INTEGER");

                            // Keying the owned state by the owner's ID allows at most one
                            // AntiVirusPrograms state per history row.
                            b1.HasKey("AdvisorHistoryID");

                            // Naming the owner's table here is what keeps the owned state in the
                            // same row instead of a table of its own.
                            b1.ToTable("AdvisorHistory");

                            // WithOwner with this foreign key makes the owned state's key point
                            // back at the owner. Deleting a history row therefore removes its
                            // states along with it, since they occupy the same row.
                            b1.WithOwner()
                                .HasForeignKey("AdvisorHistoryID");
                        });

                    // Maps to BrowserGuard_Ignored and BrowserGuard_State in AdvisorHistory. These
                    // columns are unrelated to the separate BrowserGuard table defined above,
                    // despite the shared name.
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

                    // BruteForceProtection follows the same owned pattern and gives columns
                    // BruteForceProtection_Ignored and BruteForceProtection_State.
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

                    // DFPScan keeps its name exactly as written when building the column names,
                    // giving DFPScan_Ignored and DFPScan_State.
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

                    // This block gives DeviceUptime_Ignored and DeviceUptime_State. Like every
                    // state in this list, both columns are non-nullable.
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

                    // The exploit protection state lands in ExploitProtection_Ignored and
                    // ExploitProtection_State.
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

                    // The firewall state is stored as Firewall_Ignored and Firewall_State.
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

                    // IDTPActivation keeps its capitalisation in the column prefix, giving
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

                    // The MBAutoUpdates state maps to MBAutoUpdates_Ignored and
                    // MBAutoUpdates_State.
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

                    // MalwareProtection follows the same owned pattern, stored in
                    // MalwareProtection_Ignored and MalwareProtection_State.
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

                    // The monthly scan state occupies MonthlyScan_Ignored and MonthlyScan_State.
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

                    // Ransomware protection uses the columns RansomwareProtection_Ignored and
                    // RansomwareProtection_State.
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

                    // RecentScans is stored in RecentScans_Ignored and RecentScans_State.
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

                    // This RemoteDesktopPrograms state belongs to AdvisorHistory. The
                    // user-properties type on AmplitudeEvent has a separate string property with
                    // the same name, and the two are not linked.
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

                    // Scheduled scans map to ScheduledScans_Ignored and ScheduledScans_State.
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

                    // StartupImpact is stored as StartupImpact_Ignored and StartupImpact_State.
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

                    // Tamper protection gives TamperProtection_Ignored and TamperProtection_State.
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

                    // UACSettings keeps its capitals in the prefix, giving UACSettings_Ignored and
                    // UACSettings_State.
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

                    // Web protection occupies WebProtection_Ignored and WebProtection_State.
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

                    // This is the state this migration adds. Its Ignored and State properties map
                    // to exactly the two columns created in Up, and their types match: bool in an
                    // INTEGER column for Ignored, and int in an INTEGER column for State. If this
                    // block and Up ever disagree on a name or type, saving or loading the entity
                    // will not line up with the table.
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

                    // The Wifi state is held in Wifi_Ignored and Wifi_State.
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

                    // Windows privacy settings use WindowsPrivacySettings_Ignored and
                    // WindowsPrivacySettings_State.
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

                    // WindowsUpdates is the last owned state, stored in WindowsUpdates_Ignored and
                    // WindowsUpdates_State.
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

                    // Marking each owned navigation as required means every AdvisorHistory row
                    // must carry all 23 item states, and their columns are non-nullable. A history
                    // entity saved with any of these navigations left null is rejected, not stored
                    // with empty columns.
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

                    // Because this navigation is required, its two columns cannot be null. That is
                    // why Up adds them as non-nullable with defaults instead of leaving existing
                    // rows empty.
                    b.Navigation("WebcamMonitoringEnable")
                        .IsRequired();

                    b.Navigation("Wifi")
                        .IsRequired();

                    b.Navigation("WindowsPrivacySettings")
                        .IsRequired();

                    b.Navigation("WindowsUpdates")
                        .IsRequired();
                });

            // AmplitudeEvent owns two property groups, EventProperties and UserProperties, and
            // both are split into the AmplitudeEvents table. Their columns take the navigation
            // name as a prefix, such as EventProperties_Action, because the owned properties set
            // no column names. The JSON name annotations record a separate naming.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // EventProperties holds the per-event fields. All of them are nullable, so an
                    // event row leaves unused fields empty.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeEventProperties", "EventProperties", b1 =>
                        {
                            // AmplitudeEventID is the shadow key that shares the owner's ID
                            // column, so there is exactly one EventProperties group per event row.
                            b1.Property<Guid>("AmplitudeEventID")
                                .HasColumnType("TEXT");

                            // Each property records its lower camel or snake case JSON name.
                            // Action, for instance, is annotated action, and CtaName is annotated
                            // cta_name.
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

                            // DaysRemaining and DaysSincePurchase are stored as text, not numbers.
                            // Any arithmetic on them has to parse the stored string first.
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

                            // FileSize and TotalSize are nullable longs, and FilesNumber is a
                            // nullable int. These are the only numeric fields in EventProperties;
                            // everything else in it is text.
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

                            b1.Property<string>("Page")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "page");

                            b1.Property<string>("ProcessesMonitoredShown")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "processesMonitoredShown");

                            b1.Property<string>("Reason")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "reason");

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

                            // The owned key matches the owner's key, which keeps the group in the
                            // owner's row.
                            b1.HasKey("AmplitudeEventID");

                            b1.ToTable("AmplitudeEvents");

                            // The annotation on the owned type itself names the whole group
                            // event_properties, separately from the names of its individual
                            // properties.
                            b1.HasAnnotation("Relational:JsonPropertyName", "event_properties");

                            // Tying the foreign key back to the owner means the group is loaded,
                            // saved and deleted together with its event row.
                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");
                        });

                    // UserProperties holds per-user and per-setting values. Its JSON names mostly
                    // keep the PascalCase property names or use a "Settings: " prefix.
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

                            // The property is AntiVirus, but its JSON name is the shorter AV. The
                            // column still follows the property name, as UserProperties_AntiVirus.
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

                            // The settings flags are nullable booleans, so a setting that was not
                            // captured is stored as NULL, which is different from false. Their
                            // JSON names contain a space and a colon, for example "Settings:
                            // AutoUpdate".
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

                            // The property name and the JSON name order their words differently:
                            // SettingsManualScanPerformance is annotated "Settings:
                            // ScanManualPerformance".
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

                            // The interval and day settings, such as
                            // NotificationCloseAfterInterval and ScanReminderDays, are stored as
                            // text rather than as TimeSpan or int values.
                            b1.Property<string>("SettingsNotificationCloseAfterInterval")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationCloseAfter");

                            b1.Property<bool?>("SettingsNotificationMonthlySecuritySummaryEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationMonthlySecuritySummary");

                            // The property name repeats the word Notification, while its JSON name
                            // is "Settings: NotificationMWACThreatBlocked". The column follows the
                            // property spelling.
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

                            // The PUM and PUP detection settings are text, not booleans, so they
                            // can hold more than two values.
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

                            // Again the property and JSON names differ:
                            // SettingsThreatStatisticsTelemetryUsageEnabled is annotated
                            // "Settings: ThreatStatisticsAndUsageTelemetry".
                            b1.Property<bool?>("SettingsThreatStatisticsTelemetryUsageEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: ThreatStatisticsAndUsageTelemetry");

                            b1.Property<bool?>("SettingsWindowsStartupLaunchBackgroundEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: WindowsStartupLaunchBackground");

                            // Sharing the owner's key gives each event exactly one UserProperties
                            // group.
                            b1.HasKey("AmplitudeEventID");

                            b1.ToTable("AmplitudeEvents");

                            // The group as a whole carries the name user_properties, alongside
                            // event_properties for the other owned group.
                            b1.HasAnnotation("Relational:JsonPropertyName", "user_properties");

                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");
                        });

                    // Both owned groups are required, so an AmplitudeEvent must be saved with
                    // EventProperties and UserProperties present, even if every field inside them
                    // is null.
                    b.Navigation("EventProperties")
                        .IsRequired();

                    b.Navigation("UserProperties")
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
