/*
 * Adds the two AdvisorHistory columns that hold the RemoteDesktopPrograms owned item, and records
 * the full entity model that results. Up and Down undo each other: Up adds
 * RemoteDesktopPrograms_Ignored and RemoteDesktopPrograms_State with defaults so existing rows get
 * values, and Down drops those same two columns. BuildTargetModel describes every entity, table,
 * key, notification subtype and owned type by string name, so the description does not depend on
 * the current CLR classes. The class attributes bind the migration to AppDbContext and give the
 * identifier under which migration history orders and records it.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional
using Microsoft.EntityFrameworkCore;

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(AppDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20251023125624_AddedAdvisorHistoryRemoteDesktop")]
    public class AddedAdvisorHistoryRemoteDesktop : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Owned AdvisorItemState values are stored in AdvisorHistory under their navigation's
            // prefix, so the RemoteDesktopPrograms item's Ignored flag lands in this column. The
            // column is non-nullable because the owned navigation is required. The default of
            // false is the value every row already in the table receives when the column is added.
            // Older history entries therefore read back as not ignored instead of failing when a
            // null is loaded into a bool.
            migrationBuilder.AddColumn<bool>(
                name: "RemoteDesktopPrograms_Ignored",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            // State is an int with a default of 0, so every existing AdvisorHistory row gets State
            // 0 for RemoteDesktopPrograms. Whatever 0 means to the code that reads State is what
            // older rows report for this item. If that meaning changes, rows written before this
            // migration change with it. The INTEGER store type matches the State column of every
            // other owned item in BuildTargetModel.
            migrationBuilder.AddColumn<int>(
                name: "RemoteDesktopPrograms_State",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Down removes exactly the two columns Up added and leaves every other AdvisorHistory
            // column alone. Their data is lost on rollback. Reapplying Up brings the columns back
            // with the defaults false and 0, not with the earlier values. A model that still maps
            // RemoteDesktopPrograms cannot load AdvisorHistory from a database rolled back past
            // this point, because the columns it expects no longer exist.
            migrationBuilder.DropColumn(
                name: "RemoteDesktopPrograms_Ignored",
                table: "AdvisorHistory");

            // Each DropColumn is its own operation. The table and column strings must match the
            // corresponding AddColumn in Up exactly, or the rollback would target a column that
            // does not exist.
            migrationBuilder.DropColumn(
                name: "RemoteDesktopPrograms_State",
                table: "AdvisorHistory");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.4");

            // Each Entity call names its type with a full string rather than a CLR type, and EF
            // matches that string against the live model when it compares the two models. This
            // entity maps to the BrowserGuard table. That table is separate from the BrowserGuard
            // owned item on AdvisorHistory further down, even though they share the name.
            modelBuilder.Entity("PelvaZo.Services.BrowserGuardDetectionCount", b =>
                {
                    // The key is a long with ValueGeneratedOnAdd. An inserted row whose ID is
                    // still 0 has its value produced on insert rather than by the caller, while an
                    // ID that was set explicitly is sent as given.
                    b.Property<long>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // The four counters are uint in the model and stored in INTEGER columns. Each
                    // has an explicit column name equal to its property name, so a column name
                    // only changes through a matching change to the entity configuration and a new
                    // migration.
                    b.Property<uint>("AdsTrackers")
                        .HasColumnName("AdsTrackers")
                        .HasColumnType("INTEGER");

                    b.Property<uint>("Malware")
                        .HasColumnName("Malware")
                        .HasColumnType("INTEGER");

                    b.Property<uint>("Scams")
                        .HasColumnName("Scams")
                        .HasColumnType("INTEGER");

                    // TimeStamp is a DateTime kept in a TEXT column. Ordering and range filters on
                    // it in SQL therefore compare the stored text, not a numeric value.
                    b.Property<System.DateTime>("TimeStamp")
                        .HasColumnName("TimeStamp")
                        .HasColumnType("TEXT");

                    b.Property<uint>("UserBlocks")
                        .HasColumnName("UserBlocks")
                        .HasColumnType("INTEGER");

                    // ID is the only key. Nothing here makes TimeStamp unique, so several
                    // detection-count rows may share one time stamp.
                    b.HasKey("ID");

                    b.ToTable("BrowserGuard");
                });

            // ControllerConfigurationState rows hold two bool flags and an int Type under a Guid
            // key. Nothing in the model makes Type unique, so the table can hold more than one row
            // with the same Type. Code that expects one row per Type has to enforce that itself.
            modelBuilder.Entity("PelvaZo.Services.Dto.ControllerConfigurationState", b =>
                {
                    // A Guid key with ValueGeneratedOnAdd is given a generated Guid on insert when
                    // it is left as Guid.Empty. The TEXT store type means the Guid is written as a
                    // string. The same holds for every Guid key marked this way below.
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Initialized")
                        .HasColumnName("Initialized")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsLicensed")
                        .HasColumnName("IsLicensed")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Type")
                        .HasColumnName("Type")
                        .HasColumnType("INTEGER");

                    b.HasKey("ID");

                    // The table name is the plural ControllerConfigurationStates, not the entity
                    // name, so raw SQL must use this spelling.
                    b.ToTable("ControllerConfigurationStates");
                });

            // This first AdvisorHistory block lists only the entity's own scalar columns and its
            // key. The 21 owned AdvisorItemState items, RemoteDesktopPrograms among them, are
            // configured in a second Entity call for the same type near the end. Both calls
            // configure one entity, and the AdvisorHistory table gets its columns from both.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // ChangedItemType is an int column saved with each history row. The model puts
                    // no range on it, so it holds whatever the writing code supplies.
                    b.Property<int>("ChangedItemType")
                        .HasColumnName("ChangedItemType")
                        .HasColumnType("INTEGER");

                    // Timestamp here has a lower-case s, while BrowserGuard and Notifications use
                    // TimeStamp. Queries that span these tables must use each table's own
                    // spelling.
                    b.Property<System.DateTime>("Timestamp")
                        .HasColumnName("Timestamp")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.ToTable("AdvisorHistory");
                });

            // AmplitudeEvent rows carry a Guid key, six string descriptors, a timestamp and two
            // required owned objects configured further down, all stored in the single
            // AmplitudeEvents table. None of the string properties is marked IsRequired, so their
            // columns accept null.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // Unlike the earlier Guid keys, this one sets HasColumnName("ID") explicitly.
                    // The resulting column is named ID either way.
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Relational:JsonPropertyName pairs each property with a snake_case JSON name,
                    // here AppVersion with app_version, while the column keeps the name
                    // AppVersion. The JSON name is not a column name, and the column name is not
                    // the JSON key.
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

                    // Timestamp is the only scalar on this entity without a JSON name annotation,
                    // so the model records no snake_case counterpart for it.
                    b.Property<System.DateTime>("Timestamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("Timestamp");

                    b.HasKey("ID");

                    b.ToTable("AmplitudeEvents");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Models.StatisticalTelemetryAggregateEntry", b =>
                {
                    // StatisticalTelemetryAggregateEntry is keyed by Date, a DateOnly stored as
                    // TEXT, rather than by its Id column. At most one row can exist per calendar
                    // date, and inserting a second entry for the same date fails on the primary
                    // key. A day's counters are therefore updated in place, not appended.
                    b.Property<System.DateOnly>("Date")
                        .HasColumnType("TEXT")
                        .HasColumnName("Date");

                    // Every counter is a non-nullable 32-bit int. A running count above
                    // 2,147,483,647 cannot be held, and a new row's counters start at whatever the
                    // entity carries when it is saved.
                    b.Property<int>("ExploitBlocksCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ExploitBlocksCount");

                    b.Property<int>("FilesScannedCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FilesScannedCount");

                    // Id is a plain Guid column with no value generation and no key role, so it is
                    // stored exactly as set. If it is left unset, Guid.Empty is written.
                    b.Property<System.Guid>("Id")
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

                    // HasKey on Date is what makes it the primary key. Two writes for one date
                    // collide on that key, while entries one day apart become separate rows.
                    b.HasKey("Date");

                    b.ToTable("StatisticalTelemetryAggregateEntries");
                });

            // StatisticalTelemetryCumulativeValues keeps four DateTime values under a Guid key.
            // The columns are non-nullable, so a time that was never recorded is stored as the
            // DateTime default rather than as null. Reading code can only detect a missing time by
            // comparing against that default.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.StatisticalTelemetryCumulativeValues", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("LastBlockTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("LastBlockTime");

                    b.Property<System.DateTime>("LastManualScanTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("LastManualScanTime");

                    b.Property<System.DateTime>("LastScanDetectionTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("LastScanDetectionTime");

                    // The property LastScheduleScanTime maps to a column spelled
                    // LastScheduledScanTime. It is the only property in this entity whose column
                    // name differs from the property name, so raw SQL must use the column
                    // spelling.
                    b.Property<System.DateTime>("LastScheduleScanTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("LastScheduledScanTime");

                    b.HasKey("ID");

                    b.ToTable("StatisticalTelemetryCumulativeValues");
                });

            // TelemetrySettings keeps its batching, retry, timeout and retention values as int
            // columns under a Guid key, and the model seeds this table with one row.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.TelemetrySettings", b =>
                {
                    b.Property<System.Guid>("ID")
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

                    b.ToTable("TelemetrySettings");

                    // HasData seeds one row with a fixed ID, and EF tracks seed rows by that key.
                    // Changing any of these values in the model produces an UpdateData in the next
                    // migration, while changing the ID produces a delete of the old row and an
                    // insert of the new one. The seeded values are BatchTimerIntervalMinutes 5,
                    // RequestMaxBatchCount 1000, RequestMaxBatchSizeMB 1, RequestMaxRetryAttempts
                    // 5, RequestRetryIntervalSeconds 1, RequestTimeoutSeconds 100 and
                    // StoredEventMaxAgeDays 30.
                    b.HasData(
                        new
                        {
                            ID = new System.Guid("fcec891a-b732-4625-888a-269b7bc8bd39"),
                            BatchTimerIntervalMinutes = 5,
                            RequestMaxBatchCount = 1000,
                            RequestMaxBatchSizeMB = 1,
                            RequestMaxRetryAttempts = 5,
                            RequestRetryIntervalSeconds = 1,
                            RequestTimeoutSeconds = 100,
                            StoredEventMaxAgeDays = 30
                        });
                });

            // NotificationCenterData has only a Guid key and the bool AreNotificationsViewed. The
            // model does not limit the table to a single row.
            modelBuilder.Entity("PelvaZo.Services.Dto.NotificationCenterData", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<bool>("AreNotificationsViewed")
                        .HasColumnName("AreNotificationsViewed")
                        .HasColumnType("INTEGER");

                    b.HasKey("ID");

                    b.ToTable("NotificationCenterData");
                });

            // NotificationSettings stores one schedule per row: an enabled flag, an Interval, a
            // NextDisplayTime and an int NotificationType. NotificationType is neither a key nor
            // unique, so the database allows duplicate types.
            modelBuilder.Entity("PelvaZo.Services.Dto.NotificationSettings", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Enabled")
                        .HasColumnName("Enabled")
                        .HasColumnType("INTEGER");

                    // Interval is a TimeSpan kept in a TEXT column. Comparing or summing intervals
                    // in SQL works on strings, not durations, so that arithmetic has to happen in
                    // code after loading.
                    b.Property<System.TimeSpan>("Interval")
                        .HasColumnName("Interval")
                        .HasColumnType("TEXT");

                    b.Property<System.DateTime>("NextDisplayTime")
                        .HasColumnName("NextDisplayTime")
                        .HasColumnType("TEXT");

                    // NotificationType is a plain int. The model does not tie it to the
                    // Discriminator values of the notification hierarchy below.
                    b.Property<int>("NotificationType")
                        .HasColumnName("NotificationType")
                        .HasColumnType("INTEGER");

                    b.HasKey("ID");

                    b.ToTable("NotificationSettings");
                });

            // RawNotification is the root of a table-per-hierarchy mapping. It and every type
            // below that names it as base type share the Notifications table, one row per
            // notification. A Discriminator column tells EF which CLR type to build for each row.
            // Properties declared by a derived type become columns in the same table and stay null
            // for rows of other types.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RawNotification", b =>
                {
                    // The key is a string ID with no value generation, so the caller must supply
                    // it before inserting. Because every subtype shares the one primary key, a
                    // duplicate ID fails even when the two notifications are of different types.
                    b.Property<string>("ID")
                        .HasColumnName("ID")
                        .HasColumnType("TEXT");

                    // Discriminator is required and holds each row's type name, for example
                    // ArwThreatNotification. A stored value that matches no type in the model
                    // cannot be materialized. Changing a subtype's discriminator value therefore
                    // leaves rows saved under the old value unreadable as that type.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // IsRead and the columns after it belong to the base type, so they apply to
                    // every row in Notifications whatever its subtype.
                    b.Property<bool>("IsRead")
                        .HasColumnName("IsRead")
                        .HasColumnType("INTEGER");

                    b.Property<int>("NotificationType")
                        .HasColumnName("NotificationType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RootTelemetry")
                        .HasColumnName("RootTelemetry")
                        .HasColumnType("TEXT");

                    // TimeStamp is non-nullable on the base type, so every notification row of any
                    // subtype carries one.
                    b.Property<System.DateTime>("TimeStamp")
                        .HasColumnName("TimeStamp")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.ToTable("Notifications");

                    // The base type has its own discriminator value, RawNotification, so plain
                    // RawNotification rows can be stored alongside subtype rows.
                    b.HasDiscriminator<string>("Discriminator").HasValue("RawNotification");

                    // UseTphMappingStrategy states the hierarchy mapping explicitly. Together with
                    // the Discriminator column, it keeps every subtype in Notifications instead of
                    // giving each one its own table.
                    b.UseTphMappingStrategy();
                });

            // OverridableSettings rows pair an int Type with an Enabled flag and a string Value
            // under a Guid key. Type is not unique.
            modelBuilder.Entity("PelvaZo.Services.Dto.OverridableSettings", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Enabled")
                        .HasColumnName("Enabled")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Type")
                        .HasColumnName("Type")
                        .HasColumnType("INTEGER");

                    // Value is not marked IsRequired, so the column accepts null, and null stays
                    // distinct from an empty string.
                    b.Property<string>("Value")
                        .HasColumnName("Value")
                        .HasColumnType("TEXT");

                    b.HasKey("ID");

                    b.ToTable("OverridableSettings");
                });

            // UiSettings keeps a device name together with the window's position, size and
            // maximized state.
            modelBuilder.Entity("PelvaZo.Services.Dto.UiSettings", b =>
                {
                    b.Property<System.Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<string>("DeviceName")
                        .HasColumnName("DeviceName")
                        .HasColumnType("TEXT");

                    // The geometry values are nullable double columns, so a row can exist before
                    // any size or position has been saved. Null means no stored value, which is
                    // not the same as a stored 0.
                    b.Property<double?>("WindowHeight")
                        .HasColumnName("WindowHeight")
                        .HasColumnType("REAL");

                    b.Property<double?>("WindowLeft")
                        .HasColumnName("WindowLeft")
                        .HasColumnType("REAL");

                    // WindowMaximized is a nullable bool in an INTEGER column, giving three
                    // states: true, false and not yet stored.
                    b.Property<bool?>("WindowMaximized")
                        .HasColumnName("WindowMaximized")
                        .HasColumnType("INTEGER");

                    b.Property<double?>("WindowTop")
                        .HasColumnName("WindowTop")
                        .HasColumnType("REAL");

                    b.Property<double?>("WindowWidth")
                        .HasColumnName("WindowWidth")
                        .HasColumnType("REAL");

                    b.HasKey("ID");

                    b.ToTable("UiSettings");
                });

            // Each derived notification begins with HasBaseType pointing at RawNotification and
            // ends with HasDiscriminator().HasValue set to its own name. That pair places its rows
            // in Notifications and lets EF tell them apart.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // In this hierarchy, ValueGeneratedOnUpdateSometimes appears exactly on the
                    // properties whose column name is also mapped by another notification type,
                    // such as DetectionId, ObjectName and ThreatName here. A property that only
                    // one type maps, such as AppDisplayName on ExploitBlockedNotification, does
                    // not carry the flag. Giving a new subtype property an existing column name
                    // makes it share that column as well.
                    b.Property<string>("DetectionId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("DetectionId")
                        .HasColumnType("TEXT");

                    b.Property<string>("ObjectName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ObjectName")
                        .HasColumnType("TEXT");

                    b.Property<string>("ThreatName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatName")
                        .HasColumnType("TEXT");

                    b.HasDiscriminator().HasValue("ArwThreatNotification");
                });

            // AutoRenewalFailedNotification adds only TimeRemaining, a TimeSpan in a TEXT column
            // that it shares with LicenseExpiredNotification.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.AutoRenewalFailedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<System.TimeSpan>("TimeRemaining")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("TimeRemaining")
                        .HasColumnType("TEXT");

                    b.HasDiscriminator().HasValue("AutoRenewalFailedNotification");
                });

            // ExploitBlockedNotification adds five text columns that no other notification type
            // uses, plus the shared DetectionId column.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ExploitBlockedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("AppDisplayName")
                        .HasColumnName("AppDisplayName")
                        .HasColumnType("TEXT");

                    b.Property<string>("BlockedFileName")
                        .HasColumnName("BlockedFileName")
                        .HasColumnType("TEXT");

                    b.Property<string>("DetectionId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("DetectionId")
                        .HasColumnType("TEXT");

                    b.Property<string>("LayerText")
                        .HasColumnName("LayerText")
                        .HasColumnType("TEXT");

                    b.Property<string>("ProtectionTechnique")
                        .HasColumnName("ProtectionTechnique")
                        .HasColumnType("TEXT");

                    b.Property<string>("Url")
                        .HasColumnName("Url")
                        .HasColumnType("TEXT");

                    b.HasDiscriminator().HasValue("ExploitBlockedNotification");
                });

            // IrisNotification's Audience, Campaign, Content and Type set no explicit column name,
            // so each maps by convention to a column named after the property. TargetId is a
            // non-nullable int on the type, but in the shared table its column is null on rows of
            // every other notification type.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.IrisNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("Audience")
                        .HasColumnType("TEXT");

                    b.Property<string>("Campaign")
                        .HasColumnType("TEXT");

                    b.Property<string>("Category")
                        .HasColumnName("Category")
                        .HasColumnType("TEXT");

                    b.Property<string>("Content")
                        .HasColumnType("TEXT");

                    b.Property<string>("ExperimentId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ExperimentId")
                        .HasColumnType("TEXT");

                    b.Property<int>("TargetId")
                        .HasColumnName("TargetId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Type")
                        .HasColumnType("TEXT");

                    b.Property<string>("Variant")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("Variant")
                        .HasColumnType("TEXT");

                    b.HasDiscriminator().HasValue("IrisNotification");
                });

            // LicenseExpiredNotification shares its ExperimentId, Variant and TimeRemaining
            // columns with other types, while AutoRenewEnabled and IsTrial belong to it alone.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.LicenseExpiredNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("AutoRenewEnabled")
                        .HasColumnName("AutoRenewEnabled")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ExperimentId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ExperimentId")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsTrial")
                        .HasColumnName("IsTrial")
                        .HasColumnType("INTEGER");

                    b.Property<System.TimeSpan>("TimeRemaining")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("TimeRemaining")
                        .HasColumnType("TEXT");

                    b.Property<string>("Variant")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("Variant")
                        .HasColumnType("TEXT");

                    b.HasDiscriminator().HasValue("LicenseExpiredNotification");
                });

            // MassUnquarantineCompletedNotification adds no columns. Only its Discriminator value
            // separates its rows from those of other property-less types such as
            // ProtectionDisabledNotification or UpdateNotification.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("MassUnquarantineCompletedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MwacActionPromptedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // MessageId is a uint here but a ulong on the two RtpActionPrompted Amsi and
                    // BlockedDriver types, and all of them share one INTEGER MessageId column.
                    // Each row is read back only as the type its Discriminator names, so a row's
                    // MessageId is read with the same type that wrote it.
                    b.Property<uint>("MessageId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("MessageId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ObjectName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ObjectName")
                        .HasColumnType("TEXT");

                    // RuleId is shared by this type and the Rtp types. Each declares it as a
                    // non-nullable int, yet the column is null on rows of notification types that
                    // do not declare it.
                    b.Property<int>("RuleId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("RuleId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ThreatName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatName")
                        .HasColumnType("TEXT");

                    b.HasDiscriminator().HasValue("MwacActionPromptedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ProtectionDisabledNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ProtectionDisabledNotification");
                });

            // QuarantineItemAddedNotification combines shared columns (DetectionId, ThreatId and
            // ThreatName) with two of its own, ObjectPath and QuarantineItemId, which no other
            // type uses.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.QuarantineItemAddedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("DetectionId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("DetectionId")
                        .HasColumnType("TEXT");

                    b.Property<string>("ObjectPath")
                        .HasColumnName("ObjectPath")
                        .HasColumnType("TEXT");

                    b.Property<string>("QuarantineItemId")
                        .HasColumnName("QuarantineItemId")
                        .HasColumnType("TEXT");

                    b.Property<int>("ThreatId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ThreatName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatName")
                        .HasColumnType("TEXT");

                    b.HasDiscriminator().HasValue("QuarantineItemAddedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RebootNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // IsSnoozable is the only column RebootNotification adds. Like every
                    // subtype-only column, it is null on rows of other types.
                    b.Property<bool>("IsSnoozable")
                        .HasColumnName("IsSnoozable")
                        .HasColumnType("INTEGER");

                    b.HasDiscriminator().HasValue("RebootNotification");
                });

            // RtpActionPromptedAmsiNotification and RtpActionPromptedBlockedDriverNotification
            // declare the same eight properties with the same types and column names, so their
            // rows differ only by Discriminator. Most of these columns are also shared with the
            // RtpThreat and RtpActionPrompted types.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedAmsiNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // EventParameters is one TEXT column. Any structure inside it is invisible to
                    // the model, so SQL cannot query one part of it without parsing the text.
                    b.Property<string>("EventParameters")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("EventParameters")
                        .HasColumnType("TEXT");

                    b.Property<ulong>("MessageId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("MessageId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ObjectName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ObjectName")
                        .HasColumnType("TEXT");

                    // PromptOptions is an int column shared only by the two RtpActionPrompted
                    // types that declare it, this one and the BlockedDriver variant below.
                    b.Property<int>("PromptOptions")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("PromptOptions")
                        .HasColumnType("INTEGER");

                    b.Property<int>("RuleId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("RuleId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ThreatId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ThreatName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatName")
                        .HasColumnType("TEXT");

                    b.Property<int>("ThreatType")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatType")
                        .HasColumnType("INTEGER");

                    b.HasDiscriminator().HasValue("RtpActionPromptedAmsiNotification");
                });

            // The BlockedDriver variant repeats the Amsi variant property for property, including
            // the ulong MessageId.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedBlockedDriverNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("EventParameters")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("EventParameters")
                        .HasColumnType("TEXT");

                    b.Property<ulong>("MessageId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("MessageId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ObjectName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ObjectName")
                        .HasColumnType("TEXT");

                    b.Property<int>("PromptOptions")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("PromptOptions")
                        .HasColumnType("INTEGER");

                    b.Property<int>("RuleId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("RuleId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ThreatId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ThreatName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatName")
                        .HasColumnType("TEXT");

                    b.Property<int>("ThreatType")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatType")
                        .HasColumnType("INTEGER");

                    b.HasDiscriminator().HasValue("RtpActionPromptedBlockedDriverNotification");
                });

            // RtpActionPromptedNotification declares five of those properties. EventParameters,
            // PromptOptions and ThreatType are therefore null in its rows, and its MessageId is a
            // uint like MwacActionPromptedNotification's.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<uint>("MessageId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("MessageId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ObjectName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ObjectName")
                        .HasColumnType("TEXT");

                    b.Property<int>("RuleId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("RuleId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ThreatId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ThreatName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatName")
                        .HasColumnType("TEXT");

                    b.HasDiscriminator().HasValue("RtpActionPromptedNotification");
                });

            // RtpThreatAmsiNotification and RtpThreatBlockedDriverNotification declare identical
            // property sets: DetectionId, EventParameters, ObjectName, RuleId, ThreatId,
            // ThreatName and ThreatType.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpThreatAmsiNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("DetectionId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("DetectionId")
                        .HasColumnType("TEXT");

                    b.Property<string>("EventParameters")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("EventParameters")
                        .HasColumnType("TEXT");

                    b.Property<string>("ObjectName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ObjectName")
                        .HasColumnType("TEXT");

                    b.Property<int>("RuleId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("RuleId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ThreatId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ThreatName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatName")
                        .HasColumnType("TEXT");

                    b.Property<int>("ThreatType")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatType")
                        .HasColumnType("INTEGER");

                    b.HasDiscriminator().HasValue("RtpThreatAmsiNotification");
                });

            // This type has the same shape as RtpThreatAmsiNotification; only the Discriminator
            // value RtpThreatBlockedDriverNotification differs.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpThreatBlockedDriverNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("DetectionId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("DetectionId")
                        .HasColumnType("TEXT");

                    b.Property<string>("EventParameters")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("EventParameters")
                        .HasColumnType("TEXT");

                    b.Property<string>("ObjectName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ObjectName")
                        .HasColumnType("TEXT");

                    b.Property<int>("RuleId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("RuleId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ThreatId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ThreatName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatName")
                        .HasColumnType("TEXT");

                    b.Property<int>("ThreatType")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatType")
                        .HasColumnType("INTEGER");

                    b.HasDiscriminator().HasValue("RtpThreatBlockedDriverNotification");
                });

            // RtpThreatNotification declares the same set without EventParameters and ThreatType,
            // so those two columns stay null in its rows.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpThreatNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("DetectionId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("DetectionId")
                        .HasColumnType("TEXT");

                    b.Property<string>("ObjectName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ObjectName")
                        .HasColumnType("TEXT");

                    b.Property<int>("RuleId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("RuleId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ThreatId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ThreatName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ThreatName")
                        .HasColumnType("TEXT");

                    b.HasDiscriminator().HasValue("RtpThreatNotification");
                });

            // ScanNewDownloadsNotification carries no fields of its own, so its Discriminator
            // value alone identifies it.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanNewDownloadsNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ScanNewDownloadsNotification");
                });

            // ScanNotification's three bool flags are its own columns. They are null on other
            // notification types' rows even though the properties themselves are non-nullable
            // bool.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("AutoClean")
                        .HasColumnName("AutoClean")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("HasDetections")
                        .HasColumnName("HasDetections")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("PupOrPumOnly")
                        .HasColumnName("PupOrPumOnly")
                        .HasColumnType("INTEGER");

                    b.HasDiscriminator().HasValue("ScanNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanReminderNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ScanReminderNotification");
                });

            // SecurityAdvisorNotification shares both of its columns, ExperimentId and Variant,
            // with IrisNotification, LicenseExpiredNotification and TrialLifecycleNotification.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SecurityAdvisorNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("ExperimentId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ExperimentId")
                        .HasColumnType("TEXT");

                    b.Property<string>("Variant")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("Variant")
                        .HasColumnType("TEXT");

                    b.HasDiscriminator().HasValue("SecurityAdvisorNotification");
                });

            // DisplayWhenUiVisible is the only column SupportToolNotification adds.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SupportToolNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("DisplayWhenUiVisible")
                        .HasColumnName("DisplayWhenUiVisible")
                        .HasColumnType("INTEGER");

                    b.HasDiscriminator().HasValue("SupportToolNotification");
                });

            // TrialLifecycleNotification adds LifecycleNotificationType as its own int column next
            // to the shared ExperimentId and Variant columns.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.TrialLifecycleNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("ExperimentId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("ExperimentId")
                        .HasColumnType("TEXT");

                    b.Property<int>("LifecycleNotificationType")
                        .HasColumnName("LifecycleNotificationType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Variant")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("Variant")
                        .HasColumnType("TEXT");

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

            // VpnAutoConnectNotification and VpnConnectionNotification each add one int column
            // with a distinct name, AutoConnectReason and ConnectionState, so they share no column
            // with each other.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnAutoConnectNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("AutoConnectReason")
                        .HasColumnName("AutoConnectReason")
                        .HasColumnType("INTEGER");

                    b.HasDiscriminator().HasValue("VpnAutoConnectNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnConnectionNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("ConnectionState")
                        .HasColumnName("ConnectionState")
                        .HasColumnType("INTEGER");

                    b.HasDiscriminator().HasValue("VpnConnectionNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnReconnectFromPauseNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("VpnReconnectFromPauseNotification");
                });

            // WebsiteBlockedNotification has nine columns of its own, more than any other
            // notification type, and shares only DetectionId.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WebsiteBlockedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // BlockListName, Domain, IpAddress and ProcessPath are strings with no
                    // IsRequired, while Port and ThreatCategory are non-nullable ints on the type.
                    // The model sets no range on either int.
                    b.Property<string>("BlockListName")
                        .HasColumnName("BlockListName")
                        .HasColumnType("TEXT");

                    b.Property<string>("DetectionId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnName("DetectionId")
                        .HasColumnType("TEXT");

                    // Direction is a bool column in Notifications. The string Direction on the
                    // EventProperties object of AmplitudeEvent lives in another table and is
                    // unrelated.
                    b.Property<bool>("Direction")
                        .HasColumnName("Direction")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Disposition")
                        .HasColumnName("Disposition")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Domain")
                        .HasColumnName("Domain")
                        .HasColumnType("TEXT");

                    b.Property<string>("IpAddress")
                        .HasColumnName("IpAddress")
                        .HasColumnType("TEXT");

                    b.Property<int>("Port")
                        .HasColumnName("Port")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ProcessPath")
                        .HasColumnName("ProcessPath")
                        .HasColumnType("TEXT");

                    b.Property<bool>("ReportOnly")
                        .HasColumnName("ReportOnly")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ThreatCategory")
                        .HasColumnName("ThreatCategory")
                        .HasColumnType("INTEGER");

                    b.HasDiscriminator().HasValue("WebsiteBlockedNotification");
                });

            // WelcomeToMb5Notification and the WhatsNewNotification type after it add nothing but
            // their discriminator values.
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

            // This second AdvisorHistory block configures the 21 owned AdvisorItemState items.
            // Each OwnsOne has the same shape: a Guid AdvisorHistoryID that is both the owned
            // type's key and its foreign key to the owner, an Ignored bool and a State int, all
            // mapped into the AdvisorHistory table itself. Every history row therefore carries two
            // columns per item, named after the navigation, as Up shows for RemoteDesktopPrograms.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
                {
                    // AntiVirusPrograms is the first owned item. By the same naming Up uses, its
                    // values sit in AntiVirusPrograms_Ignored and AntiVirusPrograms_State.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "AntiVirusPrograms", b1 =>
                        {
                            // In table splitting, AdvisorHistoryID maps onto the owner's key
                            // column rather than a column of its own, so an owned item always has
                            // the same key as its history row.
                            b1.Property<System.Guid>("AdvisorHistoryID")
                                .HasColumnType("TEXT");

                            b1.Property<bool>("Ignored")
                                .HasColumnType("INTEGER");

                            b1.Property<int>("State")
                                .HasColumnType("INTEGER");

                            // Making AdvisorHistoryID the key limits each history row to exactly
                            // one instance of this item, so one row cannot hold two
                            // AntiVirusPrograms states.
                            b1.HasKey("AdvisorHistoryID");

                            // ToTable names the owner's own table. That is what puts the item's
                            // columns inside AdvisorHistory instead of in a separate table.
                            b1.ToTable("AdvisorHistory");

                            // WithOwner with the foreign key on AdvisorHistoryID ties the item to
                            // its history row, so the item is saved, loaded and deleted together
                            // with that row.
                            b1.WithOwner()
                                .HasForeignKey("AdvisorHistoryID");
                        });

                    // BrowserGuard here is an owned advisor item, stored as the
                    // BrowserGuard_Ignored and BrowserGuard_State columns in AdvisorHistory. It
                    // has no link to the BrowserGuard table that BrowserGuardDetectionCount maps
                    // to.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "BrowserGuard", b1 =>
                        {
                            b1.Property<System.Guid>("AdvisorHistoryID")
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
                            b1.Property<System.Guid>("AdvisorHistoryID")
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

                    // The items are listed in ordinal order by navigation name. DFPScan comes
                    // before DeviceUptime because upper-case F sorts before lower-case e, and
                    // MBAutoUpdates comes before MalwareProtection for the same reason. An item's
                    // position in this list has no effect on the schema.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "DFPScan", b1 =>
                        {
                            b1.Property<System.Guid>("AdvisorHistoryID")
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
                            b1.Property<System.Guid>("AdvisorHistoryID")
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
                            b1.Property<System.Guid>("AdvisorHistoryID")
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
                            b1.Property<System.Guid>("AdvisorHistoryID")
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
                            b1.Property<System.Guid>("AdvisorHistoryID")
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
                            b1.Property<System.Guid>("AdvisorHistoryID")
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
                            b1.Property<System.Guid>("AdvisorHistoryID")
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
                            b1.Property<System.Guid>("AdvisorHistoryID")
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
                            b1.Property<System.Guid>("AdvisorHistoryID")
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

                    // RemoteDesktopPrograms is the owned item this migration brings into the
                    // model. It has the same three properties as every other item, and its Ignored
                    // and State values are the two columns created in Up.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "RemoteDesktopPrograms", b1 =>
                        {
                            b1.Property<System.Guid>("AdvisorHistoryID")
                                .HasColumnType("TEXT");

                            // This Ignored is the property behind RemoteDesktopPrograms_Ignored.
                            // For history rows written before this migration, it reads the false
                            // that Up supplied as the default.
                            b1.Property<bool>("Ignored")
                                .HasColumnType("INTEGER");

                            // This State is the property behind RemoteDesktopPrograms_State, so
                            // older rows read 0 here from the Up default.
                            b1.Property<int>("State")
                                .HasColumnType("INTEGER");

                            b1.HasKey("AdvisorHistoryID");

                            b1.ToTable("AdvisorHistory");

                            b1.WithOwner()
                                .HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "ScheduledScans", b1 =>
                        {
                            b1.Property<System.Guid>("AdvisorHistoryID")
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
                            b1.Property<System.Guid>("AdvisorHistoryID")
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
                            b1.Property<System.Guid>("AdvisorHistoryID")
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
                            b1.Property<System.Guid>("AdvisorHistoryID")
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
                            b1.Property<System.Guid>("AdvisorHistoryID")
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

                    // Wifi's values follow the same pattern, in the Wifi_Ignored and Wifi_State
                    // columns.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "Wifi", b1 =>
                        {
                            b1.Property<System.Guid>("AdvisorHistoryID")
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
                            b1.Property<System.Guid>("AdvisorHistoryID")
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
                            b1.Property<System.Guid>("AdvisorHistoryID")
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

                    // IsRequired on each owned navigation makes its item a required dependent. An
                    // AdvisorHistory row must have all 21 items set when it is saved, and EF
                    // builds each item when loading the row even if all its values are defaults.
                    // The item columns are non-nullable for the same reason, which is why Up had
                    // to give the new columns defaults instead of leaving existing rows null.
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

                    // RemoteDesktopPrograms is required like the rest. Code that creates
                    // AdvisorHistory rows against this model must set this item as well as the
                    // other 20.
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

                    b.Navigation("Wifi")
                        .IsRequired();

                    b.Navigation("WindowsPrivacySettings")
                        .IsRequired();

                    b.Navigation("WindowsUpdates")
                        .IsRequired();
                });

            // AmplitudeEvent gets two owned objects, EventProperties and UserProperties. Both are
            // split into the AmplitudeEvents table, so one event is one row.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // EventProperties holds the event's detail fields. All of them except FileSize
                    // are strings, so their columns accept null, and values such as DaysRemaining
                    // or ThreatsFound are stored as text even where they look numeric.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeEventProperties", "EventProperties", b1 =>
                        {
                            // AmplitudeEventID plays the role AdvisorHistoryID plays for the
                            // advisor items: it is both the owned object's key and its link to the
                            // owning event.
                            b1.Property<System.Guid>("AmplitudeEventID")
                                .HasColumnType("TEXT");

                            // The JSON names mix camelCase and snake_case, and they do not always
                            // follow simply from the property name. CtaName becomes cta_name and
                            // DaysRemaining becomes days_remaining, while DaysSincePurchase
                            // becomes daysSincePurchase, so each mapping has to be read from its
                            // annotation.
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

                            // FileSize is the only non-nullable value in EventProperties, a long
                            // in an INTEGER column. An event whose file size was never set
                            // therefore stores 0 rather than null.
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

                            b1.Property<string>("WhatsNewVersion")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "whatsNewVersion");

                            // As with the advisor items, the owned key is the owner's key, so each
                            // event has exactly one EventProperties instance.
                            b1.HasKey("AmplitudeEventID");

                            // ToTable names AmplitudeEvents, which places all 33 EventProperties
                            // columns in the event's own row.
                            b1.ToTable("AmplitudeEvents");

                            // This annotation sets event_properties as the JSON name for the
                            // EventProperties object as a whole, separate from the names of its
                            // individual members.
                            b1.HasAnnotation("Relational:JsonPropertyName", "event_properties");

                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");
                        });

                    // UserProperties holds device, partner, license, advisor and settings values.
                    // The Settings entries are nullable bool or string, so null records a setting
                    // with no known value, which is different from false.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeUserProperties", "UserProperties", b1 =>
                        {
                            b1.Property<System.Guid>("AmplitudeEventID")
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

                            // Apart from the Settings entries, AntiVirus is the only
                            // UserProperties member whose JSON name differs from its property
                            // name; here it is AV.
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

                            // RemoteDesktopPrograms here is a string in AmplitudeEvents and is
                            // separate from the owned AdvisorItemState of the same name. This
                            // migration's Up and Down do not touch it.
                            b1.Property<string>("RemoteDesktopPrograms")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "RemoteDesktopPrograms");

                            // The Settings JSON names take the form "Settings: X", with a colon
                            // and a space, and usually drop the Enabled suffix of the property, so
                            // SettingsAutoUpdateEnabled maps to "Settings: AutoUpdate". Some are
                            // reworded further, such as SettingsManualScanPerformance to
                            // "Settings: ScanManualPerformance".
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

                            // The property name contains Notification twice, while its JSON name,
                            // "Settings: NotificationMWACThreatBlocked", contains it once.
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

                            // Interval and day settings such as this one and
                            // SettingsNotificationScanReminderDays are strings rather than
                            // TimeSpan or int, so their values are kept as text.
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

                            // SettingsScanDetectionsPums and SettingsScanDetectionsPups are
                            // strings rather than bools, so they can hold more than two states.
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

                            // The JSON name for this property uses different wording: "Settings:
                            // ThreatStatisticsAndUsageTelemetry".
                            b1.Property<bool?>("SettingsThreatStatisticsTelemetryUsageEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: ThreatStatisticsAndUsageTelemetry");

                            b1.Property<bool?>("SettingsWindowsStartupLaunchBackgroundEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: WindowsStartupLaunchBackground");

                            // As with EventProperties, the key is the event's key, so each event
                            // carries exactly one set of user properties in its own row.
                            b1.HasKey("AmplitudeEventID");

                            b1.ToTable("AmplitudeEvents");

                            // This annotation sets user_properties as the JSON name for the
                            // UserProperties object as a whole.
                            b1.HasAnnotation("Relational:JsonPropertyName", "user_properties");

                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");
                        });

                    // Both owned objects are required. Every AmplitudeEvent must be saved with
                    // EventProperties and UserProperties set, and loading an event always yields
                    // both objects, with their nullable members null where nothing was stored.
                    b.Navigation("EventProperties")
                        .IsRequired();

                    b.Navigation("UserProperties")
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
#pragma warning restore CA1814 // Prefer jagged arrays over multidimensional
