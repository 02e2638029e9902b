/*
 * Moves the SQLite-typed schema one step forward or back. Up adds two nullable text columns to
 * AmplitudeEvents and creates the ScamGuardChatThreadHistory table, keyed by thread id. Down drops
 * that table and those two columns. BuildTargetModel rebuilds, by string entity names, the whole
 * model expected once Up has run, and EF Core reads it as this migration's target model. In that
 * model the owned EventProperties type of AmplitudeEvent has ThreadId and Verdict members, which
 * map onto the two columns Up adds. Every column type is a SQLite storage class, TEXT, INTEGER or
 * REAL, so each CLR type below is stored in one of those three.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations;

/// <inheritdoc />
[DbContext(typeof(AppDbContext))]
[Migration("20251020132644_AddScamGuardChatThreadHistoryAndAmplitudeTelemetryProperties")]
public class AddScamGuardChatThreadHistoryAndAmplitudeTelemetryProperties : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // An owned type that is split into its owner's table names its columns as navigation,
        // underscore, property by default. So EventProperties.ThreadId, declared near the end of
        // the target model, lands in AmplitudeEvents as EventProperties_ThreadId. The column is
        // nullable, so rows already in the table take NULL and no default value has to be written
        // for them.
        migrationBuilder.AddColumn<string>(
            name: "EventProperties_ThreadId",
            table: "AmplitudeEvents",
            type: "TEXT",
            nullable: true);

        // Verdict follows the same naming rule, from EventProperties.Verdict, and is nullable for
        // the same reason. Events stored before this migration read back with a null Verdict
        // rather than failing to load.
        migrationBuilder.AddColumn<string>(
            name: "EventProperties_Verdict",
            table: "AmplitudeEvents",
            type: "TEXT",
            nullable: true);

        // Creates one row per thread. ThreadId is both key and lookup column, and ChatThreadJson
        // is a single required text value per thread. Whatever that text carries is opaque to the
        // schema, so a change in its content needs no schema change, while queries cannot filter
        // on anything inside it without reading the text.
        migrationBuilder.CreateTable(
            name: "ScamGuardChatThreadHistory",
            columns: table => new
            {
                    ThreadId = table.Column<string>(type: "TEXT", nullable: false),
                    ChatThreadJson = table.Column<string>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                    // A text primary key with no value generation, so callers supply ThreadId
                    // themselves. Inserting a second row with an existing ThreadId fails on this
                    // constraint instead of creating a second copy of the thread.
                    table.PrimaryKey("PK_ScamGuardChatThreadHistory", x => x.ThreadId);
            });
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Undoes Up in reverse order. Dropping the table deletes every stored chat thread, so
        // running Up again afterwards gives an empty table, not the old contents.
        migrationBuilder.DropTable(
            name: "ScamGuardChatThreadHistory");

        // Any ThreadId values written onto AmplitudeEvents rows since Up ran are lost with this
        // column. After rolling back, the entity model used at runtime has to stop mapping
        // EventProperties.ThreadId, or queries on AmplitudeEvents would name a column that no
        // longer exists.
        migrationBuilder.DropColumn(
            name: "EventProperties_ThreadId",
            table: "AmplitudeEvents");

        // Verdict is removed the same way. The two DropColumn calls touch different columns and
        // have no dependency on each other, so their relative order does not affect the result.
        migrationBuilder.DropColumn(
            name: "EventProperties_Verdict",
            table: "AmplitudeEvents");
    }

    /// <inheritdoc />
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
#pragma warning disable 612, 618
        modelBuilder
            .HasAnnotation("ProductVersion", "7.0.4");

        // Entities are named by full type-name strings throughout, so this model describes a fixed
        // shape even if the classes it names are later changed or moved. This entity keeps
        // detection tallies, four unsigned counters and a timestamp per row, in the BrowserGuard
        // table.
        modelBuilder.Entity("PelvaZo.Services.BrowserGuardDetectionCount", b =>
            {
                // A long key with ValueGeneratedOnAdd on an INTEGER primary-key column. SQLite
                // assigns the value on insert as the rowid alias, so a new row is saved with ID
                // left at its default and gets the assigned number back after saving.
                b.Property<long>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("INTEGER");

                // uint values go into a SQLite INTEGER, which holds signed 64-bit numbers. The
                // whole uint range up to 4294967295 therefore fits without wrapping, and the same
                // holds for Malware, Scams and UserBlocks below.
                b.Property<uint>("AdsTrackers")
                    .HasColumnType("INTEGER")
                    .HasColumnName("AdsTrackers");

                b.Property<uint>("Malware")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Malware");

                b.Property<uint>("Scams")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Scams");

                // DateTime is mapped to a TEXT column, so any ordering or filtering on TimeStamp
                // done in SQL compares the stored text. It matches time order only as long as
                // every value is written in one consistent format.
                b.Property<DateTime>("TimeStamp")
                    .HasColumnType("TEXT")
                    .HasColumnName("TimeStamp");

                b.Property<uint>("UserBlocks")
                    .HasColumnType("INTEGER")
                    .HasColumnName("UserBlocks");

                b.HasKey("ID");

                // Passing null as the schema puts the table in the database's default schema, as
                // every entity table in this model does.
                b.ToTable("BrowserGuard", (string)null);
            });

        // Per-row flags plus an integer Type. A Guid key with ValueGeneratedOnAdd gets a
        // client-side generator in EF Core, so an entity added with an unset ID is given a fresh
        // Guid before insert.
        modelBuilder.Entity("PelvaZo.Services.Dto.ControllerConfigurationState", b =>
            {
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                // bool columns are stored as INTEGER, 0 for false and 1 for true. Initialized and
                // IsLicensed therefore hold one of those two values on every row.
                b.Property<bool>("Initialized")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Initialized");

                b.Property<bool>("IsLicensed")
                    .HasColumnType("INTEGER")
                    .HasColumnName("IsLicensed");

                // Type is stored as a plain integer. The schema does not restrict which numbers
                // are valid or make them unique, so several rows may carry the same Type.
                b.Property<int>("Type")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Type");

                b.HasKey("ID");

                b.ToTable("ControllerConfigurationStates", (string)null);
            });

        // One entry per recorded change: ChangedItemType and Timestamp live here, and the twenty
        // owned item states configured in the later AdvisorHistory block add their columns to this
        // same table.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
            {
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                // ChangedItemType is a plain integer column, and nothing in the schema limits its
                // range.
                b.Property<int>("ChangedItemType")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ChangedItemType");

                // Like the other DateTime columns here, Timestamp is stored as TEXT.
                b.Property<DateTime>("Timestamp")
                    .HasColumnType("TEXT")
                    .HasColumnName("Timestamp");

                b.HasKey("ID");

                b.ToTable("AdvisorHistory", (string)null);
            });

        // Telemetry event rows. Each scalar column has an explicit name equal to its property
        // name. The JsonPropertyName annotations record lower-case alternatives, such as device_id
        // for DeviceId, but they do not rename the columns. The owned EventProperties and
        // UserProperties types configured later add many more columns to this table.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
            {
                // Unlike most Guid keys in this model, the column name is set explicitly, and it
                // is the same as the default. ValueGeneratedOnAdd still lets EF fill an unset Guid
                // when an event is added.
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                // With nullable reference types disabled, a string property is optional unless
                // marked required. So this column and the five string columns that follow accept
                // NULL, and an event can be stored without app, device, OS, language, platform or
                // event-type text.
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

                // Timestamp carries no JsonPropertyName annotation, unlike its string neighbours,
                // so nothing in this model pairs it with a JSON name.
                b.Property<DateTime>("Timestamp")
                    .HasColumnType("TEXT")
                    .HasColumnName("Timestamp");

                b.HasKey("ID");

                // AmplitudeEvents is the table that Up alters. The owned-property block for this
                // entity, further down, maps the new columns into it.
                b.ToTable("AmplitudeEvents", (string)null);
            });

        // The entity for the table that Up creates. It has to match that CreateTable call, with
        // two TEXT columns, ThreadId as key and ChatThreadJson required. Otherwise the schema and
        // this model would disagree about the table.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.ScamGuard.ScamGuardChatThreadHistory", b =>
            {
                // No value generation is configured for this string key, so ThreadId must be set
                // before a thread is saved.
                b.Property<string>("ThreadId")
                    .HasColumnType("TEXT");

                // IsRequired matches nullable: false in Up. Without it, a string here would be
                // optional under disabled nullable reference types, and the column would accept
                // NULL.
                b.Property<string>("ChatThreadJson")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.HasKey("ThreadId");

                b.ToTable("ScamGuardChatThreadHistory", (string)null);
            });

        // Daily aggregate counters. This is the only entity here keyed by a date rather than by an
        // ID.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.StatisticalTelemetryAggregateEntry", b =>
            {
                // DateOnly is stored as TEXT. As the key, it allows at most one aggregate row per
                // calendar day. Adding a second entry for a day that already has a row fails on
                // the primary key, so a day's counts have to be changed by updating that row in
                // place.
                b.Property<DateOnly>("Date")
                    .HasColumnType("TEXT")
                    .HasColumnName("Date");

                // Each counter is an int stored as INTEGER. The CLR type caps it at 2147483647,
                // even though the column itself could hold larger values.
                b.Property<int>("ExploitBlocksCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ExploitBlocksCount");

                b.Property<int>("FilesScannedCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("FilesScannedCount");

                // Id is a Guid column but is neither the key nor generated on add, so it holds
                // whatever the caller sets, and no uniqueness is enforced on it.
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

                // Date, not Id, is the key. Lookups by Id are plain column filters with no index
                // from this model.
                b.HasKey("Date");

                b.ToTable("StatisticalTelemetryAggregateEntries", (string)null);
            });

        // Last-event times, one row per generated Guid. The schema does not restrict the table to
        // a single row.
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

                // The property is LastScheduleScanTime but the column is LastScheduledScanTime.
                // LINQ queries use the property name and raw SQL must use the column name, and
                // renaming only one side changes the mapping.
                b.Property<DateTime>("LastScheduleScanTime")
                    .HasColumnType("TEXT")
                    .HasColumnName("LastScheduledScanTime");

                b.HasKey("ID");

                b.ToTable("StatisticalTelemetryCumulativeValues", (string)null);
            });

        // Telemetry batching, retry and retention limits, stored as integers, with one seeded row.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.TelemetrySettings", b =>
            {
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                // BatchTimerIntervalMinutes is stored as a bare integer and is seeded with 5.
                b.Property<int>("BatchTimerIntervalMinutes")
                    .HasColumnType("INTEGER")
                    .HasColumnName("BatchTimerIntervalMinutes");

                // RequestMaxBatchCount is seeded with 1000, and RequestMaxBatchSizeMB below with
                // 1.
                b.Property<int>("RequestMaxBatchCount")
                    .HasColumnType("INTEGER")
                    .HasColumnName("RequestMaxBatchCount");

                b.Property<int>("RequestMaxBatchSizeMB")
                    .HasColumnType("INTEGER")
                    .HasColumnName("RequestMaxBatchSizeMB");

                // RequestMaxRetryAttempts is seeded with 5, and RequestRetryIntervalSeconds below
                // with 1.
                b.Property<int>("RequestMaxRetryAttempts")
                    .HasColumnType("INTEGER")
                    .HasColumnName("RequestMaxRetryAttempts");

                b.Property<int>("RequestRetryIntervalSeconds")
                    .HasColumnType("INTEGER")
                    .HasColumnName("RequestRetryIntervalSeconds");

                // RequestTimeoutSeconds is seeded with 100, and StoredEventMaxAgeDays below with
                // 30.
                b.Property<int>("RequestTimeoutSeconds")
                    .HasColumnType("INTEGER")
                    .HasColumnName("RequestTimeoutSeconds");

                b.Property<int>("StoredEventMaxAgeDays")
                    .HasColumnType("INTEGER")
                    .HasColumnName("StoredEventMaxAgeDays");

                b.HasKey("ID");

                b.ToTable("TelemetrySettings", (string)null);

                // HasData rows are inserted and updated by migrations, not at runtime. Because the
                // key is fixed, a change to any seeded value becomes an update of this same row
                // instead of a second row. A fresh database therefore starts with exactly these
                // values: 5, 1000, 1, 5, 1, 100 and 30, in the order of the properties above.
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

        // Holds only the notifications-viewed flag next to its Guid key. The schema itself does
        // not limit how many rows exist.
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

        // Per-type notification scheduling: an Enabled flag, an Interval, a NextDisplayTime and an
        // integer NotificationType for each row.
        modelBuilder.Entity("PelvaZo.Services.Dto.NotificationSettings", b =>
            {
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<bool>("Enabled")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Enabled");

                // TimeSpan is stored as TEXT, so Interval is kept in text form. Adding it to
                // NextDisplayTime in SQL would need parsing, which is why such arithmetic happens
                // once values are loaded into CLR types.
                b.Property<TimeSpan>("Interval")
                    .HasColumnType("TEXT")
                    .HasColumnName("Interval");

                b.Property<DateTime>("NextDisplayTime")
                    .HasColumnType("TEXT")
                    .HasColumnName("NextDisplayTime");

                // A plain integer with no uniqueness or link to the Notifications table's column
                // of the same name. Two settings rows may therefore carry the same type.
                b.Property<int>("NotificationType")
                    .HasColumnType("INTEGER")
                    .HasColumnName("NotificationType");

                b.HasKey("ID");

                b.ToTable("NotificationSettings", (string)null);
            });

        // Root of a table-per-hierarchy mapping. RawNotification and every type below that names
        // it as base type share the Notifications table, and the Discriminator column records
        // which type each row is.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RawNotification", b =>
            {
                // A string key with no value generation, so each notification must get its ID
                // before it is saved. All notification types share this one key, so an ID is
                // unique across the whole hierarchy, not just within one type.
                b.Property<string>("ID")
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                // Required discriminator text. Its stored values are the HasValue strings in this
                // model, so changing one of those strings leaves existing rows with a value the
                // model no longer maps to any type.
                b.Property<string>("Discriminator")
                    .IsRequired()
                    .HasColumnType("TEXT");

                // IsRead, NotificationType, RootTelemetry and TimeStamp are base columns, so every
                // row fills them whatever its type. RootTelemetry is the only nullable one among
                // them.
                b.Property<bool>("IsRead")
                    .HasColumnType("INTEGER")
                    .HasColumnName("IsRead");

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

                // Rows of the base type itself carry RawNotification as their discriminator value.
                b.HasDiscriminator<string>("Discriminator").HasValue("RawNotification");

                // TPH stores the whole hierarchy in one table. Columns that only derived types use
                // are nullable there, because rows of any other type leave them empty.
                b.UseTphMappingStrategy();
            });

        // Overrides, one per row, each with an Enabled flag, an integer Type and optional text
        // Value.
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

                // Value is nullable text, so a row can be stored with Enabled and Type set and no
                // Value at all.
                b.Property<string>("Value")
                    .HasColumnType("TEXT")
                    .HasColumnName("Value");

                b.HasKey("ID");

                b.ToTable("OverridableSettings", (string)null);
            });

        // Window placement and device name. Every window field is nullable.
        modelBuilder.Entity("PelvaZo.Services.Dto.UiSettings", b =>
            {
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<string>("DeviceName")
                    .HasColumnType("TEXT")
                    .HasColumnName("DeviceName");

                // double? maps to a nullable REAL. A NULL height means no height has been saved,
                // which is different from a stored value of 0. The same holds for WindowLeft,
                // WindowTop and WindowWidth.
                b.Property<double?>("WindowHeight")
                    .HasColumnType("REAL")
                    .HasColumnName("WindowHeight");

                b.Property<double?>("WindowLeft")
                    .HasColumnType("REAL")
                    .HasColumnName("WindowLeft");

                // bool? gives three stored states, NULL, 0 and 1, so "not saved" is kept apart
                // from "not maximized".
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

        // Each derived notification names RawNotification as its base and adds only its own
        // columns. Its key, Discriminator, IsRead, NotificationType, RootTelemetry and TimeStamp
        // all come from the base mapping.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                // ValueGeneratedOnUpdateSometimes is set here, as on every derived property in
                // this model whose column is also mapped by a sibling type. DetectionId is shared
                // by seven types (Arw, ExploitBlocked, QuarantineItemAdded, WebsiteBlocked and
                // three real-time threat types), and all of them write one DetectionId column.
                // Properties used by a single type, such as AppDisplayName, carry no such setting.
                b.Property<string>("DetectionId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("DetectionId");

                // ObjectName is shared by eight types, this one, Mwac and the six real-time
                // prompted and threat types, all writing text to one ObjectName column.
                b.Property<string>("ObjectName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ObjectName");

                b.Property<string>("ThreatName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ThreatName");

                // This string is what marks an Arw row. Changing it would leave rows already
                // stored with the old value unmatched.
                b.HasDiscriminator().HasValue("ArwThreatNotification");
            });

        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.AutoRenewalFailedNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                // Shares the TimeRemaining column with LicenseExpiredNotification. Both map a
                // TimeSpan, so the column holds the same kind of text whichever type wrote the
                // row.
                b.Property<TimeSpan>("TimeRemaining")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("TimeRemaining");

                b.HasDiscriminator().HasValue("AutoRenewalFailedNotification");
            });

        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ExploitBlockedNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                // AppDisplayName, BlockedFileName, LayerText, ProtectionTechnique and Url are used
                // only by this type. They carry no sharing setting and stay NULL on every other
                // notification row.
                b.Property<string>("AppDisplayName")
                    .HasColumnType("TEXT")
                    .HasColumnName("AppDisplayName");

                b.Property<string>("BlockedFileName")
                    .HasColumnType("TEXT")
                    .HasColumnName("BlockedFileName");

                // The DetectionId of an exploit block goes into the same column as the threat and
                // website-block detections.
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

        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.IrisNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                // Audience, Campaign, Content and Type have no explicit column name, so their
                // columns take the property names. Type here is a string column of its own and is
                // unrelated to the base NotificationType integer.
                b.Property<string>("Audience")
                    .HasColumnType("TEXT");

                b.Property<string>("Campaign")
                    .HasColumnType("TEXT");

                // Category is the only Iris property with an explicit column name, and that name
                // equals the property name.
                b.Property<string>("Category")
                    .HasColumnType("TEXT")
                    .HasColumnName("Category");

                b.Property<string>("Content")
                    .HasColumnType("TEXT");

                // ExperimentId is shared with the LicenseExpired, SecurityAdvisor and
                // TrialLifecycle notifications, all as strings in one column.
                b.Property<string>("ExperimentId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ExperimentId");

                // TargetId is an int on a derived type. Rows of other types hold NULL in this
                // column even though the CLR property cannot be null, and only rows whose
                // discriminator is IrisNotification read it.
                b.Property<int>("TargetId")
                    .HasColumnType("INTEGER")
                    .HasColumnName("TargetId");

                b.Property<string>("Type")
                    .HasColumnType("TEXT");

                // Variant is shared by the same four types as ExperimentId.
                b.Property<string>("Variant")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("Variant");

                b.HasDiscriminator().HasValue("IrisNotification");
            });

        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.LicenseExpiredNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                // AutoRenewEnabled and IsTrial belong to this type alone. TimeRemaining,
                // ExperimentId and Variant are shared with siblings.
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

        // One of nine types in this hierarchy with no properties of their own. Such a row is
        // identified only by its discriminator value, and every derived-only column stays NULL.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.HasDiscriminator().HasValue("MassUnquarantineCompletedNotification");
            });

        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MwacActionPromptedNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                // MessageId is a uint here and in RtpActionPromptedNotification, but a ulong in
                // the prompted Amsi and BlockedDriver types, all mapped onto one INTEGER MessageId
                // column. EF reads each row with the CLR type chosen by that row's discriminator.
                b.Property<uint>("MessageId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("MessageId");

                b.Property<string>("ObjectName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ObjectName");

                // RuleId is shared by this type and the six real-time prompted and threat types.
                b.Property<int>("RuleId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("RuleId");

                // ThreatName is the most widely shared column here: nine types write to it.
                b.Property<string>("ThreatName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ThreatName");

                b.HasDiscriminator().HasValue("MwacActionPromptedNotification");
            });

        // No properties of its own; only the discriminator distinguishes these rows.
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

                // ObjectPath and QuarantineItemId belong to this type only. DetectionId, ThreatId
                // and ThreatName are shared with the real-time types below.
                b.Property<string>("ObjectPath")
                    .HasColumnType("TEXT")
                    .HasColumnName("ObjectPath");

                b.Property<string>("QuarantineItemId")
                    .HasColumnType("TEXT")
                    .HasColumnName("QuarantineItemId");

                // ThreatId is shared by this type and the six real-time prompted and threat types,
                // all as int.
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

                // IsSnoozable is used only by reboot notifications and is NULL on every other row.
                b.Property<bool>("IsSnoozable")
                    .HasColumnType("INTEGER")
                    .HasColumnName("IsSnoozable");

                b.HasDiscriminator().HasValue("RebootNotification");
            });

        // Has the same eight properties as the BlockedDriver variant that follows, so the two
        // types fill identical columns and differ only in their discriminator value.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedAmsiNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                // EventParameters is shared by exactly four types: the two prompted and the two
                // threat variants for Amsi and BlockedDriver.
                b.Property<string>("EventParameters")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("EventParameters");

                // This is one of the two ulong mappings of the shared MessageId column; the other
                // prompted types use uint.
                b.Property<ulong>("MessageId")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("MessageId");

                b.Property<string>("ObjectName")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("TEXT")
                    .HasColumnName("ObjectName");

                // PromptOptions is used by just the two prompted Amsi and BlockedDriver types.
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

                // ThreatType is shared by the same four types as EventParameters.
                b.Property<int>("ThreatType")
                    .ValueGeneratedOnUpdateSometimes()
                    .HasColumnType("INTEGER")
                    .HasColumnName("ThreatType");

                b.HasDiscriminator().HasValue("RtpActionPromptedAmsiNotification");
            });

        // Mirrors the Amsi variant column for column. Code that picks one of the two types decides
        // only which discriminator value is stored.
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

        // Has five properties: the prompted Amsi and BlockedDriver set without EventParameters,
        // PromptOptions and ThreatType, and with MessageId as uint.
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

        // Seven properties, shared with the BlockedDriver threat variant that follows. Unlike the
        // prompted types, it has DetectionId and has no MessageId or PromptOptions.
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

        // Column for column the same as the Amsi threat variant, told apart only by its
        // discriminator.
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

        // Five properties: the threat variants above without EventParameters and ThreatType.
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

        // No properties of its own; only the discriminator distinguishes these rows.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanNewDownloadsNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.HasDiscriminator().HasValue("ScanNewDownloadsNotification");
            });

        // AutoClean, HasDetections and PupOrPumOnly are flags used only by scan notifications.
        // They are NULL on rows of every other type.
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

        // No properties of its own; only the discriminator distinguishes these rows.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanReminderNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.HasDiscriminator().HasValue("ScanReminderNotification");
            });

        // Uses only the shared ExperimentId and Variant columns.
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

        // DisplayWhenUiVisible is a boolean used by this type alone.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SupportToolNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<bool>("DisplayWhenUiVisible")
                    .HasColumnType("INTEGER")
                    .HasColumnName("DisplayWhenUiVisible");

                b.HasDiscriminator().HasValue("SupportToolNotification");
            });

        // LifecycleNotificationType is an integer used only by this type. ExperimentId and Variant
        // are the shared columns.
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

        // TrialReset, Update and VpnReconnectFromPause rows carry nothing beyond the base columns.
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

                // AutoConnectReason is an integer specific to this type and NULL elsewhere.
                b.Property<int>("AutoConnectReason")
                    .HasColumnType("INTEGER")
                    .HasColumnName("AutoConnectReason");

                b.HasDiscriminator().HasValue("VpnAutoConnectNotification");
            });

        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnConnectionNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                // ConnectionState is an integer specific to this type and NULL elsewhere.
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

        // The widest notification type, with ten properties. DetectionId is its only shared
        // column, and the other nine are NULL on every non-website row.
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

                // Direction and Disposition are booleans stored as 0 or 1. This Direction column
                // in Notifications has no link to the string Direction in the AmplitudeEvents
                // owned properties.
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

                // Port is an int, so on rows of other types this column is NULL even though the
                // property is not nullable.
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

        // WelcomeToMb5 and WhatsNew rows, like the other empty types, are told apart only by the
        // discriminator.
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

        // Configures the owned item states of AdvisorHistory once all entity types are declared.
        // Each OwnsOne maps the same AdvisorItemState type under a different navigation. ToTable
        // with the owner's table name splits all twenty of them into AdvisorHistory as extra
        // columns instead of separate tables.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
            {
                // With no column names set, each state's columns take the navigation name as a
                // prefix: here AntiVirusPrograms_Ignored and AntiVirusPrograms_State.
                b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "AntiVirusPrograms", b1 =>
                    {
                        // AdvisorHistoryID is a shadow key that is also the foreign key to the
                        // owner. Because the state lives in the owner's table, this key is the
                        // owner's own ID column, so each history row holds exactly one state per
                        // navigation.
                        b1.Property<Guid>("AdvisorHistoryID")
                            .HasColumnType("TEXT");

                        b1.Property<bool>("Ignored")
                            .HasColumnType("INTEGER");

                        b1.Property<int>("State")
                            .HasColumnType("INTEGER");

                        b1.HasKey("AdvisorHistoryID");

                        b1.ToTable("AdvisorHistory");

                        // WithOwner on this foreign key ties the state to its AdvisorHistory row.
                        // Owner and state are the same database row, so deleting the history entry
                        // removes its states with it.
                        b1.WithOwner()
                            .HasForeignKey("AdvisorHistoryID");
                    });

                // Columns BrowserGuard_Ignored and BrowserGuard_State. This navigation is
                // unrelated to the separate BrowserGuard table that holds detection counts.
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

                // Columns BruteForceProtection_Ignored and BruteForceProtection_State, configured
                // exactly like the state above.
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

                // Columns DFPScan_Ignored and DFPScan_State.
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

                // Columns ExploitProtection_Ignored and ExploitProtection_State.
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

                // Columns Firewall_Ignored and Firewall_State.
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

                // Columns MalwareProtection_Ignored and MalwareProtection_State.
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

                // Columns RecentScans_Ignored and RecentScans_State.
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

                // Columns TamperProtection_Ignored and TamperProtection_State.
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

                // Columns Wifi_Ignored and Wifi_State.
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

                // The twentieth state: columns WindowsUpdates_Ignored and WindowsUpdates_State.
                // Adding another item means another OwnsOne block here, a matching required
                // navigation and new columns in a later migration.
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

                // All twenty navigations are required, so the state columns cannot hold NULL.
                // Every history entry therefore records Ignored and State for each item, and EF
                // materializes every state object when it loads a row.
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

                b.Navigation("TamperProtection")
                    .IsRequired();

                b.Navigation("UACSettings")
                    .IsRequired();

                b.Navigation("WebProtection")
                    .IsRequired();

                b.Navigation("Wifi")
                    .IsRequired();

                b.Navigation("WindowsPrivacySettings")
                    .IsRequired();

                // This is the last of the twenty required navigations, so the count of OwnsOne
                // blocks and the count of required navigations agree.
                b.Navigation("WindowsUpdates")
                    .IsRequired();
            });

        modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
            {
                // EventProperties is split into AmplitudeEvents the same way the advisor states
                // are split into AdvisorHistory. Its columns are prefixed EventProperties_, which
                // is why Up adds columns named EventProperties_ThreadId and
                // EventProperties_Verdict.
                b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeEventProperties", "EventProperties", b1 =>
                    {
                        // The shadow key AmplitudeEventID is the owner's ID column in the shared
                        // table. The owned properties therefore have no key of their own to set.
                        b1.Property<Guid>("AmplitudeEventID")
                            .HasColumnType("TEXT");

                        // Every event property except FileSize is a nullable string, so values
                        // such as DaysRemaining or Duration are stored as text whatever they hold.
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

                        // The JSON names mix styles: days_remaining and cta_name use underscores,
                        // while daysSincePurchase and most others use camel case. The annotations
                        // keep each name exactly as written.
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

                        // FileSize is the one non-string member, a non-nullable long, so an event
                        // that sets no size stores 0, the CLR default, rather than NULL.
                        b1.Property<long>("FileSize")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "fileSize");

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

                        b1.Property<string>("Source")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "source");

                        b1.Property<string>("Spotlight")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "spotlight");

                        // ThreadId backs the EventProperties_ThreadId column that Up adds. No
                        // foreign key links it to the ScamGuardChatThreadHistory table, so a value
                        // here need not match any stored thread.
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

                        b1.Property<string>("Type")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "type");

                        b1.Property<string>("Url")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "url");

                        b1.Property<string>("Variant")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "variant");

                        // Verdict backs the EventProperties_Verdict column that Up adds. It is
                        // free text with no constraint on its values.
                        b1.Property<string>("Verdict")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "verdict");

                        b1.Property<string>("WhatsNewVersion")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "whatsNewVersion");

                        b1.HasKey("AmplitudeEventID");

                        b1.ToTable("AmplitudeEvents");

                        // The owned type itself carries the JSON name event_properties. Like the
                        // property-level annotations, it renames no column.
                        b1.HasAnnotation("Relational:JsonPropertyName", "event_properties");

                        b1.WithOwner()
                            .HasForeignKey("AmplitudeEventID");
                    });

                // A second owned type in the same table, with columns prefixed UserProperties_.
                // Most of its JSON names are PascalCase, or carry a Settings prefix followed by a
                // colon and a space.
                b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeUserProperties", "UserProperties", b1 =>
                    {
                        b1.Property<Guid>("AmplitudeEventID")
                            .HasColumnType("TEXT");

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

                        // AntiVirus carries the short JSON name AV.
                        b1.Property<string>("AntiVirus")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "AV");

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

                        // Settings flags are bool? stored as nullable INTEGER. A setting that was
                        // never recorded is NULL, which is different from false.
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

                        // Here the JSON name reorders the words: property
                        // SettingsManualScanPerformance, name Settings: ScanManualPerformance.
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

                        // Interval-like settings such as this one are plain nullable text, not
                        // TimeSpan, unlike the Interval column in NotificationSettings.
                        b1.Property<string>("SettingsNotificationCloseAfterInterval")
                            .HasColumnType("TEXT")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationCloseAfter");

                        b1.Property<bool?>("SettingsNotificationMonthlySecuritySummaryEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationMonthlySecuritySummary");

                        // The doubled Notification in the property name is not carried into the
                        // JSON name Settings: NotificationMWACThreatBlocked.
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

                        // The PUM and PUP detection settings are strings, not flags, so they may
                        // hold any text value.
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

                        // The JSON name Settings: ThreatStatisticsAndUsageTelemetry differs in
                        // word order from the property name
                        // SettingsThreatStatisticsTelemetryUsageEnabled.
                        b1.Property<bool?>("SettingsThreatStatisticsTelemetryUsageEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: ThreatStatisticsAndUsageTelemetry");

                        b1.Property<bool?>("SettingsWindowsStartupLaunchBackgroundEnabled")
                            .HasColumnType("INTEGER")
                            .HasAnnotation("Relational:JsonPropertyName", "Settings: WindowsStartupLaunchBackground");

                        b1.HasKey("AmplitudeEventID");

                        b1.ToTable("AmplitudeEvents");

                        // The owned type carries the JSON name user_properties, recorded as an
                        // annotation only.
                        b1.HasAnnotation("Relational:JsonPropertyName", "user_properties");

                        b1.WithOwner()
                            .HasForeignKey("AmplitudeEventID");
                    });

                // Both owned types are required, so EF materializes EventProperties and
                // UserProperties on every loaded event even when all of their columns are NULL.
                // This covers rows stored before the ThreadId and Verdict columns existed.
                b.Navigation("EventProperties")
                    .IsRequired();

                // UserProperties is required too, so code reading an event's user properties
                // always gets an object, even though any of its members may be null.
                b.Navigation("UserProperties")
                    .IsRequired();
            });
#pragma warning restore 612, 618
    }
}
