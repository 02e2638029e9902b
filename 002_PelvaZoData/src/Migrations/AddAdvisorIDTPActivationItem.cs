/*
 * Adds two non-null columns, IDTPActivation_Ignored and IDTPActivation_State, to the
 * AdvisorHistory table, and removes them when the migration is reverted. Up and Down are exact
 * inverses. Up gives the columns defaults of false and 0 so rows already in the table get values,
 * and Down drops both. BuildTargetModel never touches the database. It rebuilds in code the whole
 * entity model as it stands after Up, with the new IDTPActivation entry among the owned
 * AdvisorItemState items that share the AdvisorHistory row, so EF Core can compare it with the
 * live model and with later migrations. The DbContext and Migration attributes bind the class to
 * AppDbContext and give it the identifier by which migrations are ordered and recorded as applied.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace PelvaZo.Data.Migrations;

/// <inheritdoc />
[DbContext(typeof(AppDbContext))]
[Migration("20250318093315_AddAdvisorIDTPActivationItem")]
public class AddAdvisorIDTPActivationItem : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The column is NOT NULL, so a default is needed: every AdvisorHistory row written before
        // this migration gets false here instead of lacking a value. The name follows EF Core's
        // Navigation_Property naming for owned types stored in their owner's table, so it must
        // stay in step with the IDTPActivation owned entry and its Ignored property in
        // BuildTargetModel. Renaming only one side would leave the model reading a column that
        // does not exist.
        migrationBuilder.AddColumn<bool>(
            name: "IDTPActivation_Ignored",
            table: "AdvisorHistory",
            type: "INTEGER",
            nullable: false,
            defaultValue: false);

        // Same pattern as the Ignored column, with 0 as the fill value. Worked case: a history row
        // saved before this migration reads back afterwards with IDTPActivation.State equal to 0
        // and IDTPActivation.Ignored equal to false. Whatever State value 0 stands for in the code
        // that reads it is what those older rows will report.
        migrationBuilder.AddColumn<int>(
            name: "IDTPActivation_State",
            table: "AdvisorHistory",
            type: "INTEGER",
            nullable: false,
            defaultValue: 0);
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Reverting discards every stored IDTPActivation value. Running Up again recreates the
        // columns filled with false and 0, not with the values that were dropped. Only this
        // migration's two columns are removed; the other owned item columns in AdvisorHistory are
        // left as they are.
        migrationBuilder.DropColumn(
            name: "IDTPActivation_Ignored",
            table: "AdvisorHistory");

        // The two drops are independent of each other, so their order does not matter. After both
        // run, the table again matches the model of the previous migration, which has no
        // IDTPActivation owned entry.
        migrationBuilder.DropColumn(
            name: "IDTPActivation_State",
            table: "AdvisorHistory");
    }

    /// <inheritdoc />
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
#pragma warning disable 612, 618
        modelBuilder
            .HasAnnotation("ProductVersion", "7.0.4");

        // Counter rows for the BrowserGuard table. Each row holds four unsigned counts and a
        // timestamp under a numeric key. Entities are named here by full type-name string rather
        // than by CLR type, so this model can still be built if the class is later renamed or
        // moved.
        modelBuilder.Entity("PelvaZo.Services.BrowserGuardDetectionCount", b =>
        {
            // A long key marked ValueGeneratedOnAdd is left for the database to assign when the
            // row is inserted. Code that adds a BrowserGuardDetectionCount leaves ID unset and
            // reads it back after saving.
            b.Property<long>("ID")
                .ValueGeneratedOnAdd()
                .HasColumnType("INTEGER");

            // The unsigned counters are kept in INTEGER columns, like the Malware, Scams and
            // UserBlocks counters below. None is nullable, so a row with nothing to count stores 0
            // in each.
            b.Property<uint>("AdsTrackers")
                .HasColumnType("INTEGER")
                .HasColumnName("AdsTrackers");

            b.Property<uint>("Malware")
                .HasColumnType("INTEGER")
                .HasColumnName("Malware");

            b.Property<uint>("Scams")
                .HasColumnType("INTEGER")
                .HasColumnName("Scams");

            // DateTime is stored in a TEXT column, so any ordering or range filter on TimeStamp
            // runs against the stored text form of the value.
            b.Property<DateTime>("TimeStamp")
                .HasColumnType("TEXT")
                .HasColumnName("TimeStamp");

            b.Property<uint>("UserBlocks")
                .HasColumnType("INTEGER")
                .HasColumnName("UserBlocks");

            b.HasKey("ID");

            // The table name differs from the class name. It has nothing to do with the owned
            // BrowserGuard item of AdvisorHistory further down, whose columns
            // (BrowserGuard_Ignored, BrowserGuard_State) sit in the AdvisorHistory table.
            b.ToTable("BrowserGuard");
        });

        // Configuration-state rows: a Guid key, two flags and an int Type column. All are
        // non-nullable, so every row carries a value for each flag.
        modelBuilder.Entity("PelvaZo.Services.Dto.ControllerConfigurationState", b =>
        {
            // For a Guid key marked ValueGeneratedOnAdd, EF Core supplies the value itself when
            // the entity is added, so inserts do not depend on a database default. The other Guid
            // keys in this model behave the same way.
            b.Property<Guid>("ID")
                .ValueGeneratedOnAdd()
                .HasColumnType("TEXT");

            b.Property<bool>("Initialized")
                .HasColumnType("INTEGER")
                .HasColumnName("Initialized");

            b.Property<bool>("IsLicensed")
                .HasColumnType("INTEGER")
                .HasColumnName("IsLicensed");

            // Type is an int column. Whatever it encodes is decided by code that reads it; the
            // model only fixes its storage as INTEGER.
            b.Property<int>("Type")
                .HasColumnType("INTEGER")
                .HasColumnName("Type");

            b.HasKey("ID");

            b.ToTable("ControllerConfigurationStates");
        });

        // This block gives AdvisorHistory only its scalar columns. The 24 owned AdvisorItemState
        // entries are configured in a second Entity block for the same type near the end. EF Core
        // merges both blocks into one entity type, so a change to AdvisorHistory may need edits in
        // both places.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
        {
            b.Property<Guid>("ID")
                .ValueGeneratedOnAdd()
                .HasColumnType("TEXT");

            // ChangedItemType is a plain int saved with each history row, next to the owned
            // per-item states.
            b.Property<int>("ChangedItemType")
                .HasColumnType("INTEGER")
                .HasColumnName("ChangedItemType");

            // Spelled Timestamp here and in AmplitudeEvents, but TimeStamp in the BrowserGuard and
            // Notifications tables. Each HasColumnName has to match its own table exactly.
            b.Property<DateTime>("Timestamp")
                .HasColumnType("TEXT")
                .HasColumnName("Timestamp");

            b.HasKey("ID");

            // Besides ID, ChangedItemType and Timestamp, this table also holds two columns
            // (Name_Ignored and Name_State) for each owned item declared below, so one row carries
            // the full set of item states.
            b.ToTable("AdvisorHistory");
        });

        // Analytics event rows. Each scalar property has both a column name and a
        // Relational:JsonPropertyName annotation: for example, DeviceId is stored in column
        // DeviceId and annotated with the JSON name device_id. Two owned objects, EventProperties
        // and UserProperties, are attached in the second AmplitudeEvent block.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
        {
            // Unlike the earlier Guid keys, the column name is given explicitly. The resulting
            // column, ID, is the same either way.
            b.Property<Guid>("ID")
                .ValueGeneratedOnAdd()
                .HasColumnType("TEXT")
                .HasColumnName("ID");

            // None of these string properties is marked IsRequired, so each column accepts null
            // and an event may be stored without an app version, device id, language and so on.
            b.Property<string>("AppVersion")
                .HasColumnType("TEXT")
                .HasColumnName("AppVersion")
                .HasAnnotation("Relational:JsonPropertyName", "app_version");

            b.Property<string>("DeviceId")
                .HasColumnType("TEXT")
                .HasColumnName("DeviceId")
                .HasAnnotation("Relational:JsonPropertyName", "device_id");

            // EventType also has a snake_case JSON name (event_type). Changing either the column
            // name or the JSON name alters the model and shows up in the next migration.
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

            // Timestamp is the only scalar property here without a JSON name annotation. It is
            // kept only as a column.
            b.Property<DateTime>("Timestamp")
                .HasColumnType("TEXT")
                .HasColumnName("Timestamp");

            b.HasKey("ID");

            // The same table also stores the owned EventProperties_* and UserProperties_* columns,
            // so one row holds a whole event.
            b.ToTable("AmplitudeEvents");
        });

        // Telemetry tuning values in INTEGER columns. Each value's unit is carried only by its
        // column name. The table is seeded with one row through HasData below.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.TelemetrySettings", b =>
        {
            b.Property<Guid>("ID")
                .ValueGeneratedOnAdd()
                .HasColumnType("TEXT")
                .HasColumnName("ID");

            // All seven settings are non-nullable ints, so a row cannot leave any of them unset.
            // The seed row below fills every one.
            b.Property<int>("BatchTimerIntervalMinutes")
                .HasColumnType("INTEGER")
                .HasColumnName("BatchTimerIntervalMinutes");

            b.Property<int>("RequestMaxBatchCount")
                .HasColumnType("INTEGER")
                .HasColumnName("RequestMaxBatchCount");

            // The unit sits in the name (MB), not in the type. The seeded value is 1.
            b.Property<int>("RequestMaxBatchSizeMB")
                .HasColumnType("INTEGER")
                .HasColumnName("RequestMaxBatchSizeMB");

            b.Property<int>("RequestMaxRetryAttempts")
                .HasColumnType("INTEGER")
                .HasColumnName("RequestMaxRetryAttempts");

            // The retry interval is in seconds and the retry attempt count is a separate column.
            // Together they give, for the seed row, 5 attempts spaced 1 second apart.
            b.Property<int>("RequestRetryIntervalSeconds")
                .HasColumnType("INTEGER")
                .HasColumnName("RequestRetryIntervalSeconds");

            b.Property<int>("RequestTimeoutSeconds")
                .HasColumnType("INTEGER")
                .HasColumnName("RequestTimeoutSeconds");

            // The age limit is a whole number of days. The seed row stores 30.
            b.Property<int>("StoredEventMaxAgeDays")
                .HasColumnType("INTEGER")
                .HasColumnName("StoredEventMaxAgeDays");

            b.HasKey("ID");

            b.ToTable("TelemetrySettings");

            // Seed data belongs to the model. The fixed ID lets EF Core recognise this row across
            // migrations, and editing any value here produces a data-update step in the next
            // migration instead of a second row. Worked values of the seed:
            // BatchTimerIntervalMinutes 5, RequestMaxBatchCount 1000, RequestMaxBatchSizeMB 1,
            // RequestMaxRetryAttempts 5, RequestRetryIntervalSeconds 1, RequestTimeoutSeconds 100,
            // StoredEventMaxAgeDays 30.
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

        // A table with one bool per row besides its key. A row always holds an explicit true or
        // false for AreNotificationsViewed.
        modelBuilder.Entity("PelvaZo.Services.Dto.NotificationCenterData", b =>
        {
            b.Property<Guid>("ID")
                .ValueGeneratedOnAdd()
                .HasColumnType("TEXT");

            b.Property<bool>("AreNotificationsViewed")
                .HasColumnType("INTEGER")
                .HasColumnName("AreNotificationsViewed");

            b.HasKey("ID");

            b.ToTable("NotificationCenterData");
        });

        // Per-type notification scheduling rows: an enable flag, a repeat interval, the next time
        // to show, and an int NotificationType. The last one shares its column name with
        // RawNotification, but the two live in different tables.
        modelBuilder.Entity("PelvaZo.Services.Dto.NotificationSettings", b =>
        {
            b.Property<Guid>("ID")
                .ValueGeneratedOnAdd()
                .HasColumnType("TEXT");

            b.Property<bool>("Enabled")
                .HasColumnType("INTEGER")
                .HasColumnName("Enabled");

            // TimeSpan is stored in a TEXT column, so Interval is kept in the text form of the
            // value rather than as a count of ticks or seconds.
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

            b.ToTable("NotificationSettings");
        });

        // Root of the notification hierarchy. Every subtype below is stored in this one
        // Notifications table, and the Discriminator column records which class each row belongs
        // to.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RawNotification", b =>
        {
            // The string key has no ValueGeneratedOnAdd, so nothing supplies it. Callers must set
            // ID before saving, and two notifications with the same ID collide on the primary key.
            b.Property<string>("ID")
                .HasColumnType("TEXT")
                .HasColumnName("ID");

            // Required and filled in by EF Core with the string given to HasValue for the entity's
            // class. When a row is read, that string selects the class to create, so the stored
            // strings must stay equal to the configured values.
            b.Property<string>("Discriminator")
                .IsRequired()
                .HasColumnType("TEXT");

            b.Property<bool>("IsRead")
                .HasColumnType("INTEGER")
                .HasColumnName("IsRead");

            b.Property<int>("NotificationType")
                .HasColumnType("INTEGER")
                .HasColumnName("NotificationType");

            // RootTelemetry is a nullable text column shared by all notification types because it
            // belongs to the root.
            b.Property<string>("RootTelemetry")
                .HasColumnType("TEXT")
                .HasColumnName("RootTelemetry");

            // Named TimeStamp with a capital S, unlike AdvisorHistory's Timestamp. Queries and raw
            // SQL must use the exact spelling.
            b.Property<DateTime>("TimeStamp")
                .HasColumnType("TEXT")
                .HasColumnName("TimeStamp");

            b.HasKey("ID");

            b.ToTable("Notifications");

            // The root type itself has a discriminator value, so a plain RawNotification can be
            // stored and read back as well as the subclasses.
            b.HasDiscriminator<string>("Discriminator").HasValue("RawNotification");

            // Table-per-hierarchy: the columns of every subclass are added to Notifications. A
            // column a type does not use is left empty in that type's rows, so those columns must
            // accept null in the database even where the CLR property, such as TargetId or Port,
            // is a non-nullable value type.
            b.UseTphMappingStrategy();
        });

        // Rows pair an int Type with an Enabled flag and an optional string Value. Value is
        // nullable, so a setting can be switched on or off without carrying a value.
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

            b.ToTable("OverridableSettings");
        });

        // Window placement and device-name storage. Every geometry column is nullable, so a row
        // can exist before any window size, position or maximised state has been saved.
        modelBuilder.Entity("PelvaZo.Services.Dto.UiSettings", b =>
        {
            b.Property<Guid>("ID")
                .ValueGeneratedOnAdd()
                .HasColumnType("TEXT");

            b.Property<string>("DeviceName")
                .HasColumnType("TEXT")
                .HasColumnName("DeviceName");

            // Double values are stored in REAL columns. Null and 0 are different values here, so a
            // width of 0 is not read back as missing.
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

            b.ToTable("UiSettings");
        });

        // First subclass in the hierarchy. HasBaseType places it in the Notifications table, and
        // only its own properties and discriminator value are configured here.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
        {
            b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

            // ValueGeneratedOnUpdateSometimes appears on every property in this hierarchy whose
            // column name also occurs in another subclass, and on no property that occurs only
            // once (compare AppDisplayName in ExploitBlockedNotification). DetectionId, for
            // instance, is one column used by seven subclasses. Giving one of them a different
            // HasColumnName would split it into its own column.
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

            // The discriminator string is stored in every row of this type. Renaming the class
            // without keeping this string leaves existing rows carrying a value that no longer
            // matches the configured one.
            b.HasDiscriminator().HasValue("ArwThreatNotification");
        });

        // TimeRemaining is a TimeSpan stored as TEXT and shared with LicenseExpiredNotification,
        // so both types read and write the same column.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.AutoRenewalFailedNotification", b =>
        {
            b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

            b.Property<TimeSpan>("TimeRemaining")
                            .ValueGeneratedOnUpdateSometimes()
                            .HasColumnType("TEXT")
                            .HasColumnName("TimeRemaining");

            b.HasDiscriminator().HasValue("AutoRenewalFailedNotification");
        });

        // Mixes the shared DetectionId column with five columns used only by this type:
        // AppDisplayName, BlockedFileName, LayerText, ProtectionTechnique and Url. Url here is a
        // Notifications column, separate from the Url property of the Amplitude event properties.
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

        // Audience, Campaign, Content and Type have no HasColumnName, so their column names come
        // from the property names. Renaming any of those properties renames the column in the next
        // migration.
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

            // ExperimentId and Variant are shared with LicenseExpiredNotification and
            // TrialLifecycleNotification, so all three types use the same two columns.
            b.Property<string>("ExperimentId")
                            .ValueGeneratedOnUpdateSometimes()
                            .HasColumnType("TEXT")
                            .HasColumnName("ExperimentId");

            // TargetId is a non-nullable int in the class, but because of the table-per-hierarchy
            // mapping its column must accept the null left in rows of other types.
            b.Property<int>("TargetId")
                            .HasColumnType("INTEGER")
                            .HasColumnName("TargetId");

            // This Type column holds a string used only by this subclass. It is separate from the
            // root's int NotificationType column.
            b.Property<string>("Type")
                            .HasColumnType("TEXT");

            b.Property<string>("Variant")
                            .ValueGeneratedOnUpdateSometimes()
                            .HasColumnType("TEXT")
                            .HasColumnName("Variant");

            b.HasDiscriminator().HasValue("IrisNotification");
        });

        // Shares ExperimentId and Variant with the Iris and TrialLifecycle types, and
        // TimeRemaining with AutoRenewalFailedNotification. AutoRenewEnabled and IsTrial are its
        // own columns.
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

        // Adds no columns of its own; rows of this type use only the root columns plus its
        // discriminator value. ProtectionDisabled, ScanNewDownloads, ScanReminder,
        // SecurityAdvisor, TrialReset, Update, VpnReconnectFromPause, WelcomeToMb5 and WhatsNew
        // follow the same pattern.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
        {
            b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

            b.HasDiscriminator().HasValue("MassUnquarantineCompletedNotification");
        });

        // Its four properties are all shared columns: MessageId, ObjectName, RuleId and
        // ThreatName.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MwacActionPromptedNotification", b =>
        {
            b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

            // Declared uint here and in RtpActionPromptedNotification, and ulong in the two
            // RtpActionPromptedAmsi and BlockedDriver types. All four write to the single
            // MessageId INTEGER column.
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

        // DetectionId, ThreatId and ThreatName are shared with other threat types, while
        // ObjectPath and QuarantineItemId are used only by this type.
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

        // The one bool column IsSnoozable is used only by this type; rows of every other type
        // leave it null.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RebootNotification", b =>
        {
            b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

            b.Property<bool>("IsSnoozable")
                            .HasColumnType("INTEGER")
                            .HasColumnName("IsSnoozable");

            b.HasDiscriminator().HasValue("RebootNotification");
        });

        // Its eight properties are all shared. The BlockedDriver variant below declares the same
        // eight names and types, so both store their data in the same columns.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedAmsiNotification", b =>
        {
            b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

            // EventParameters is a free-text column shared with the three other Amsi and
            // BlockedDriver types.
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

            // PromptOptions is an int column shared only between this type and
            // RtpActionPromptedBlockedDriverNotification.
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

            // ThreatType is shared with the other Amsi and BlockedDriver types.
            // RtpActionPromptedNotification and RtpThreatNotification do not declare it, so it is
            // left null in their rows.
            b.Property<int>("ThreatType")
                            .ValueGeneratedOnUpdateSometimes()
                            .HasColumnType("INTEGER")
                            .HasColumnName("ThreatType");

            b.HasDiscriminator().HasValue("RtpActionPromptedAmsiNotification");
        });

        // Property for property the same as the Amsi variant above. The two differ only by
        // discriminator value, which decides the class a row is read back as.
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

        // A subset of the Amsi prompt columns without EventParameters, PromptOptions or
        // ThreatType. It shares the rest and, like MwacActionPromptedNotification, declares
        // MessageId as uint.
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

        // Same column set as RtpThreatBlockedDriverNotification: DetectionId, EventParameters,
        // ObjectName, RuleId, ThreatId, ThreatName and ThreatType, all shared.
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

        // Mirrors RtpThreatAmsiNotification column for column. Only the discriminator value tells
        // the two apart in the table.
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

        // The plain threat type uses the shared DetectionId, ObjectName, RuleId, ThreatId and
        // ThreatName columns, without the EventParameters and ThreatType columns of its Amsi and
        // BlockedDriver siblings.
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

        // Three bool columns used only by this type. Each holds an explicit value in
        // ScanNotification rows and is null in rows of other types.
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

        // DisplayWhenUiVisible is a bool column used only by this type.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SupportToolNotification", b =>
        {
            b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

            b.Property<bool>("DisplayWhenUiVisible")
                            .HasColumnType("INTEGER")
                            .HasColumnName("DisplayWhenUiVisible");

            b.HasDiscriminator().HasValue("SupportToolNotification");
        });

        // LifecycleNotificationType is its own int column, while ExperimentId and Variant are the
        // columns shared with the Iris and LicenseExpired types.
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

        // AutoConnectReason is an int column used only by this type.
        modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnAutoConnectNotification", b =>
        {
            b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

            b.Property<int>("AutoConnectReason")
                            .HasColumnType("INTEGER")
                            .HasColumnName("AutoConnectReason");

            b.HasDiscriminator().HasValue("VpnAutoConnectNotification");
        });

        // ConnectionState is an int column used only by this type, separate from AutoConnectReason
        // in the sibling VPN type above.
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

        // The only shared column here is DetectionId. The other nine properties (block list,
        // direction, disposition, domain, address, port, process path, report-only flag and threat
        // category) have columns used by this type alone.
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

            // Direction and Disposition are stored as bools, so each holds one of two states per
            // row in its INTEGER column.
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

            // Port is a non-nullable int in the class, but its column must still accept the nulls
            // that other notification types leave in it.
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

        // Second AdvisorHistory block, configuring the 24 owned AdvisorItemState items. Every item
        // uses the same shape: a key that also points back to the owner, an Ignored bool, an int
        // State, and the owner's table. One history row therefore carries 48 item columns named
        // Item_Ignored and Item_State.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
        {
            // AdsLockScreen is the first owned item. Its columns in AdvisorHistory are
            // AdsLockScreen_Ignored and AdsLockScreen_State, named from the navigation as in the
            // AddColumn calls in Up.
            b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "AdsLockScreen", b1 =>
                {
                    // A shadow property with no CLR member. Because the owned item shares the
                    // owner's table, this key is held in the owner's ID column rather than in a
                    // column of its own.
                    b1.Property<Guid>("AdvisorHistoryID")
                        .HasColumnType("TEXT");

                    b1.Property<bool>("Ignored")
                        .HasColumnType("INTEGER");

                    b1.Property<int>("State")
                        .HasColumnType("INTEGER");

                    // Key and foreign key are the same property, so there is at most one
                    // AdsLockScreen state per history row, bound to that row's ID.
                    b1.HasKey("AdvisorHistoryID");

                    // Mapping the owned type to the owner's table is what keeps its data in the
                    // same row instead of in a separate table joined on AdvisorHistoryID.
                    b1.ToTable("AdvisorHistory");

                    // Declares AdvisorHistory as the owner through AdvisorHistoryID. The owned
                    // state has no existence apart from its history row and is saved and deleted
                    // with it.
                    b1.WithOwner()
                        .HasForeignKey("AdvisorHistoryID");
                });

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

            // This owned item is named BrowserGuard, but its data sits in the AdvisorHistory
            // columns BrowserGuard_Ignored and BrowserGuard_State, not in the BrowserGuard counter
            // table.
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

            // The item added by this migration. Its Ignored and State properties map to the
            // IDTPActivation_Ignored and IDTPActivation_State columns created in Up; without those
            // columns, reading any AdvisorHistory row would fail for lack of them.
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

            // All 24 owned navigations are marked required. EF Core then expects each item state
            // to be present on every AdvisorHistory entity, which is consistent with the NOT NULL
            // columns Up creates for IDTPActivation.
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

            // Because this navigation is required and Up fills older rows with false and 0, every
            // history row has an IDTPActivation state when loaded, including rows written before
            // the migration.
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

        // Second AmplitudeEvent block, attaching the two owned property groups. Like the owned
        // items of AdvisorHistory, both are stored in the owner's table and are required.
        modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
        {
            // Every EventProperties member is a nullable string, so an event stores only the
            // properties it sets. Columns are named EventProperties_Action,
            // EventProperties_Audience and so on, by the same Navigation_Property convention seen
            // in Up.
            b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeEventProperties", "EventProperties", b1 =>
                {
                    // The shadow key of the owned type. It is held in the AmplitudeEvents ID
                    // column and doubles as the link back to the owning event.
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

                    // JSON names in this group mostly follow the property name in lower case or
                    // snake_case, as with cta_name and days_remaining.
                    b1.Property<string>("CtaName")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "cta_name");

                    // Kept as a string, not a number: DaysRemaining, DaysSincePurchase, Duration,
                    // ThreatsFound and ThreatsQuarantined are all TEXT, so numeric comparisons on
                    // them in SQL act on text.
                    b1.Property<string>("DaysRemaining")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "days_remaining");

                    // The JSON name here is camelCase (daysSincePurchase), unlike the snake_case
                    // days_remaining just above. Each annotation records the exact spelling given,
                    // so names must be matched one by one, not by rule.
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

                    // With the key and foreign key the same property, each event has at most one
                    // EventProperties group.
                    b1.HasKey("AmplitudeEventID");

                    b1.ToTable("AmplitudeEvents");

                    // Records event_properties as the JSON name of the whole owned object, in
                    // parallel with user_properties on the other group.
                    b1.HasAnnotation("Relational:JsonPropertyName", "event_properties");

                    b1.WithOwner()
                        .HasForeignKey("AmplitudeEventID");
                });

            // UserProperties holds the user and settings snapshot attached to an event. Strings
            // and nullable bools let any single value be absent.
            b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeUserProperties", "UserProperties", b1 =>
                {
                    b1.Property<Guid>("AmplitudeEventID")
                        .HasColumnType("TEXT");

                    // Properties in this group mostly use their own PascalCase name as the JSON
                    // name, unlike the lower-case names of EventProperties.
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

                    // The one short JSON name in the group: the AntiVirus property is annotated AV
                    // while its column stays UserProperties_AntiVirus.
                    b1.Property<string>("AntiVirus")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "AV");

                    b1.Property<string>("DeviceName")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "DeviceName");

                    // InstallationToken is an ordinary nullable TEXT column. Nothing in the model
                    // treats it differently from the other strings.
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

                    // Settings flags are bool?, so a stored null (value not reported) stays
                    // distinct from false. Their JSON names all begin with "Settings: ", a prefix
                    // that includes a colon and a space.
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

                    // Property and JSON names do not always line up word for word:
                    // SettingsManualScanPerformance is annotated "Settings: ScanManualPerformance"
                    // and SettingsNotificationCloseAfterInterval is annotated "Settings:
                    // NotificationCloseAfter". Find entries by the annotation, not by the property
                    // name.
                    b1.Property<string>("SettingsManualScanPerformance")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "Settings: ScanManualPerformance");

                    b1.Property<bool?>("SettingsNotificationAdvisorEnabled")
                        .HasColumnType("INTEGER")
                        .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationAdvisor");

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

                    // Interval-like settings such as this one are stored as strings, not as
                    // TimeSpan, so they are kept exactly as given.
                    b1.Property<string>("SettingsNotificationScanHasNotRunInInterval")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanHasNotRunIn");

                    b1.Property<bool?>("SettingsNotificationScanNewFilesDownloadsEnabled")
                        .HasColumnType("INTEGER")
                        .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanNewFilesDownloads");

                    b1.Property<string>("SettingsNotificationScanNewFilesDownloadsRemindMeInInterval")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanNewFilesDownloadsRemindMeIn");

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

                    // Ai in the property name is AI in the JSON name. The annotation keeps the
                    // exact casing given.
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

                    // Another renamed pair: the property is
                    // SettingsThreatStatisticsTelemetryUsageEnabled, while the JSON name reads
                    // "Settings: ThreatStatisticsAndUsageTelemetry".
                    b1.Property<bool?>("SettingsThreatStatisticsTelemetryUsageEnabled")
                        .HasColumnType("INTEGER")
                        .HasAnnotation("Relational:JsonPropertyName", "Settings: ThreatStatisticsAndUsageTelemetry");

                    b1.Property<bool?>("SettingsWindowsStartupLaunchBackgroundEnabled")
                        .HasColumnType("INTEGER")
                        .HasAnnotation("Relational:JsonPropertyName", "Settings: WindowsStartupLaunchBackground");

                    b1.HasKey("AmplitudeEventID");

                    b1.ToTable("AmplitudeEvents");

                    // Records user_properties as the JSON name of this owned object, matching
                    // event_properties on the first group.
                    b1.HasAnnotation("Relational:JsonPropertyName", "user_properties");

                    b1.WithOwner()
                        .HasForeignKey("AmplitudeEventID");
                });

            // Both owned groups are required, so each AmplitudeEvent is expected to carry an
            // EventProperties and a UserProperties instance. Their individual members may still be
            // null.
            b.Navigation("EventProperties")
                .IsRequired();

            b.Navigation("UserProperties")
                .IsRequired();
        });
#pragma warning restore 612, 618
    }
}
