/*
 * Moves an SQLite-backed EF Core database forward by three nullable columns, and back again. Up
 * adds an experiment identifier column to the analytics events table, and category and target
 * columns to the notifications table that a whole class hierarchy shares. Down drops the same
 * three columns. BuildTargetModel describes the full entity model as it stands once Up has run:
 * plain settings tables, one notifications table split by a discriminator column, and two owner
 * types whose owned objects are stored as extra columns in the owner's own row. The attributes on
 * the class tie the migration to its context and give EF the identifier it tracks.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using PelvaZo.Data;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <summary>
    /// Binds the migration to AppDbContext, so EF applies it only when migrating that context. The
    /// identifier in the Migration attribute is what EF orders migrations by and records in its
    /// history table once Up succeeds, so it must stay unique among this context's migrations.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20240419113018_AddedIrisNotification")]
    public class AddedIrisNotification : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column name follows EF's convention for owned types split into the owner's
            // table: the owner navigation name, then an underscore, then the property name.
            // ExperimentId on the EventProperties owned object therefore lands in AmplitudeEvents
            // as EventProperties_ExperimentId, matching the owned property mapped in
            // BuildTargetModel. The column is nullable, so existing event rows simply get NULL and
            // need no default value.
            migrationBuilder.AddColumn<string>(
                name: "EventProperties_ExperimentId",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // Category and TargetId belong to IrisNotification, which shares the Notifications
            // table with every other notification type in the hierarchy. Rows of the other types
            // never set these columns, so both columns must be nullable at the table level. This
            // holds even though TargetId is a non-nullable int on the IrisNotification entity.
            migrationBuilder.AddColumn<string>(
                name: "Category",
                table: "Notifications",
                type: "TEXT",
                nullable: true);

            // Example: a row whose Discriminator is "RtpThreatNotification" leaves TargetId NULL,
            // while a row whose Discriminator is "IrisNotification" stores its integer here. The
            // column only has meaning for IrisNotification rows. INTEGER is the SQLite type used
            // for the C# int.
            migrationBuilder.AddColumn<int>(
                name: "TargetId",
                table: "Notifications",
                type: "INTEGER",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down removes the columns in the same order Up added them. None of the drops depends
            // on another, because the three columns are independent and carry no keys or indexes
            // in this model. Dropping EventProperties_ExperimentId discards every experiment
            // identifier stored on rows already in AmplitudeEvents.
            migrationBuilder.DropColumn(
                name: "EventProperties_ExperimentId",
                table: "AmplitudeEvents");

            // Down drops the two Notifications columns Up added, so a rollback returns that table
            // to its earlier shape. Any Category values stored on IrisNotification rows are lost.
            migrationBuilder.DropColumn(
                name: "Category",
                table: "Notifications");

            migrationBuilder.DropColumn(
                name: "TargetId",
                table: "Notifications");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The ProductVersion annotation records which EF Core release described this model. It
            // has no effect on the database schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.4");

            // Stores counter rows, each with a timestamp. The long ID is marked
            // ValueGeneratedOnAdd, so on insert the database assigns the key from SQLite's integer
            // rowid and the application never sets it. The table name BrowserGuard differs from
            // the class name, so renaming the class would leave the table name alone.
            modelBuilder.Entity("PelvaZo.Services.BrowserGuardDetectionCount", b =>
            {
                b.Property<long>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("INTEGER");

                // The uint counters are stored in SQLite INTEGER, a signed 64-bit type. Every uint
                // value up to 4294967295 therefore fits without wrapping or sign loss.
                b.Property<uint>("AdsTrackers")
                    .HasColumnType("INTEGER")
                    .HasColumnName("AdsTrackers");

                b.Property<uint>("Malware")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Malware");

                b.Property<uint>("Scams")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Scams");

                // The SQLite provider stores DateTime as TEXT and converts it on every read and
                // write. Queries that compare timestamps in SQL therefore work on the stored text
                // form.
                b.Property<DateTime>("TimeStamp")
                    .HasColumnType("TEXT")
                    .HasColumnName("TimeStamp");

                b.Property<uint>("UserBlocks")
                    .HasColumnType("INTEGER")
                    .HasColumnName("UserBlocks");

                b.HasKey("ID");

                // The second ToTable argument is a null schema, so the table goes in the
                // database's default schema. The same pattern repeats on every entity below.
                b.ToTable("BrowserGuard", (string)null);
            });

            modelBuilder.Entity("PelvaZo.Services.Dto.ControllerConfigurationState", b =>
            {
                // A Guid key marked ValueGeneratedOnAdd receives its value from EF when the entity
                // is added with an empty Guid, not from SQLite. The value is then stored as TEXT.
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<bool>("Initialized")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Initialized");

                b.Property<bool>("IsLicensed")
                    .HasColumnType("INTEGER")
                    .HasColumnName("IsLicensed");

                // Type is a plain integer column, and the schema does not limit which values it
                // may hold. The same holds for the other int "Type"-style columns in this model,
                // such as ChangedItemType and NotificationType.
                b.Property<int>("Type")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Type");

                b.HasKey("ID");

                b.ToTable("ControllerConfigurationStates", (string)null);
            });

            // This block maps only AdvisorHistory's own scalar columns. Its seventeen owned
            // AdvisorItemState objects are configured in a second Entity call on the same type
            // further down, and EF merges both calls into one entity definition.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
            {
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<int>("ChangedItemType")
                    .HasColumnType("INTEGER")
                    .HasColumnName("ChangedItemType");

                b.Property<DateTime>("Timestamp")
                    .HasColumnType("TEXT")
                    .HasColumnName("Timestamp");

                b.HasKey("ID");

                b.ToTable("AdvisorHistory", (string)null);
            });

            // Each Relational:JsonPropertyName annotation pairs a property with a JSON field name,
            // for example DeviceId with "device_id". The column names come from HasColumnName and
            // are unaffected, so the DeviceId column stays DeviceId.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
            {
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                // AppVersion, DeviceId, EventType, Language, OSVersion and Platform are nullable
                // TEXT columns. An event row can be stored with any of them missing.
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

                b.Property<DateTime>("Timestamp")
                    .HasColumnType("TEXT")
                    .HasColumnName("Timestamp");

                b.HasKey("ID");

                b.ToTable("AmplitudeEvents", (string)null);
            });

            // Holds seven non-nullable integer limits, so every row carries all seven values. The
            // units appear only in the property names (minutes, seconds, MB, days); the schema
            // does not enforce them.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.TelemetrySettings", b =>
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

                // Seeds exactly one row with a fixed key. Because the key never changes, EF
                // compares this seed with the next model and emits an update to the same row
                // rather than a second insert. For example, changing StoredEventMaxAgeDays from 30
                // to 60 would appear in a later migration as an UpdateData on this ID. The seeded
                // values are a batch timer of 5 minutes, up to 1000 events and 1 MB per request, 5
                // retries 1 second apart, a 100-second timeout, and events kept for 30 days.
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

            // Stores one non-null viewed flag per row, as INTEGER 0 or 1. Nothing in the schema
            // limits the table to a single row.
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

            // Interval is a TimeSpan and NextDisplayTime a DateTime, and SQLite stores both as
            // TEXT. NotificationType here is an ordinary int column and has no link to the
            // discriminator used by the notifications hierarchy.
            modelBuilder.Entity("PelvaZo.Services.Dto.NotificationSettings", b =>
            {
                b.Property<Guid>("ID")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<bool>("Enabled")
                    .HasColumnType("INTEGER")
                    .HasColumnName("Enabled");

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

            // RawNotification is the root of a table-per-hierarchy mapping. It and every type
            // below that names it as base type share the Notifications table. The Discriminator
            // column tells EF which class each row materializes as.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RawNotification", b =>
            {
                // The key is a string with no value generation, so the caller must set ID before
                // saving. Two notifications with the same ID collide on the primary key, even if
                // they are of different derived types.
                b.Property<string>("ID")
                    .HasColumnType("TEXT")
                    .HasColumnName("ID");

                // Discriminator is required and holds the value set by each type's HasValue call,
                // which in this model is always the class name. EF cannot map a row whose value
                // matches none of these names to any type.
                b.Property<string>("Discriminator")
                    .IsRequired()
                    .HasColumnType("TEXT");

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

                // The base type also has its own discriminator value, so plain RawNotification
                // instances can be stored, not only instances of the derived types.
                b.HasDiscriminator<string>("Discriminator").HasValue("RawNotification");

                // Fixes the single-table layout for the whole hierarchy rooted here. As a result,
                // every derived-type property below becomes a column of Notifications.
                b.UseTphMappingStrategy();
            });

            // Value is nullable free-form TEXT with no format enforced by the schema, while
            // Enabled and Type are non-null. A row can therefore be enabled with no value.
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

            // The window geometry uses nullable REAL columns and a nullable INTEGER flag. NULL
            // therefore means the value was never recorded, which is distinct from a stored zero
            // or false.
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

            // Adds ArwThreatNotification's three properties as columns of the shared Notifications
            // table. Only rows with discriminator "ArwThreatNotification" give them meaning for
            // this type.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                // Every property in this model marked ValueGeneratedOnUpdateSometimes maps to a
                // column name that at least one sibling type in Notifications also uses.
                // DetectionId, for instance, is shared with ExploitBlocked, QuarantineItemAdded,
                // RtpThreat and WebsiteBlocked. Properties unique to one type, such as
                // AppDisplayName, lack the marker. Changing the column name or type of one sharing
                // property without matching the others would stop the column being shared.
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

            // ExploitBlockedNotification mixes one shared column, DetectionId, with five columns
            // only it uses. Its Url column lives in Notifications and is unrelated to the Url
            // column of the owned EventProperties type in AmplitudeEvents.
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

            // IrisNotification is the type whose two properties Up adds as columns. Category is a
            // nullable string on the entity. TargetId is a non-nullable int, so rows with
            // discriminator "IrisNotification" are expected to carry a TargetId even though the
            // column itself accepts NULL.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.IrisNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<string>("Category")
                    .HasColumnType("TEXT")
                    .HasColumnName("Category");

                b.Property<int>("TargetId")
                    .HasColumnType("INTEGER")
                    .HasColumnName("TargetId");

                // "IrisNotification" is the value EF writes to Discriminator when saving this
                // type, and reads to select this type when loading.
                b.HasDiscriminator().HasValue("IrisNotification");
            });

            // TimeRemaining is a TimeSpan stored as TEXT, and IsTrial is a bool stored as INTEGER.
            // Neither column is shared with other notification types.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.LicenseExpiredNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<bool>("IsTrial")
                    .HasColumnType("INTEGER")
                    .HasColumnName("IsTrial");

                b.Property<TimeSpan>("TimeRemaining")
                    .HasColumnType("TEXT")
                    .HasColumnName("TimeRemaining");

                b.HasDiscriminator().HasValue("LicenseExpiredNotification");
            });

            // MassUnquarantineCompleted declares no properties, only a discriminator value, so its
            // rows use the base columns alone. The same holds for ProtectionDisabled,
            // ScanNewDownloads, ScanReminder, SecurityAdvisor, TrialReset, Update,
            // VpnReconnectFromPause and WelcomeToMb5.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.HasDiscriminator().HasValue("MassUnquarantineCompletedNotification");
            });

            // MessageId is a uint stored as INTEGER and shared with RtpActionPromptedNotification,
            // which declares it as uint too. RuleId, ObjectName and ThreatName are likewise shared
            // columns, so these two types reuse the same storage for their matching properties.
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

            // DetectionId, ThreatId and ThreatName are shared with sibling types. ObjectPath and
            // QuarantineItemId are columns that only this type uses.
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

            // IsSnoozable is a non-nullable bool on the entity, but like all derived-type columns
            // it must accept NULL for rows of other types.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RebootNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.Property<bool>("IsSnoozable")
                    .HasColumnType("INTEGER")
                    .HasColumnName("IsSnoozable");

                b.HasDiscriminator().HasValue("RebootNotification");
            });

            // RtpActionPromptedNotification and RtpThreatNotification map ObjectName, RuleId,
            // ThreatId and ThreatName to the same columns. They differ only in MessageId versus
            // DetectionId.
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

            // RtpThreatNotification's five properties all map to shared columns, so this type adds
            // no column of its own to Notifications.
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

            // AutoClean, HasDetections and PupOrPumOnly are three independent bool flags stored as
            // INTEGER 0 or 1 on ScanNotification rows.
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

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SupportToolNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                // DisplayWhenUiVisible is the only column SupportToolNotification adds, and no
                // sibling type shares it.
                b.Property<bool>("DisplayWhenUiVisible")
                    .HasColumnType("INTEGER")
                    .HasColumnName("DisplayWhenUiVisible");

                b.HasDiscriminator().HasValue("SupportToolNotification");
            });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.TrialLifecycleNotification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                // LifecycleNotificationType is kept as a plain integer, and the schema does not
                // limit its values.
                b.Property<int>("LifecycleNotificationType")
                    .HasColumnType("INTEGER")
                    .HasColumnName("LifecycleNotificationType");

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

                // AutoConnectReason and, below, ConnectionState are integer columns that each
                // belong to a single VPN notification type.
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

            // WebsiteBlockedNotification adds the most columns in the hierarchy. Only DetectionId
            // is shared, and the other nine properties are unique to this type. Direction and
            // Disposition are bools, and Port is a non-nullable int on the entity that is stored
            // in a nullable INTEGER column.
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

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WelcomeToMb5Notification", b =>
            {
                b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                b.HasDiscriminator().HasValue("WelcomeToMb5Notification");
            });

            // Configures seventeen owned AdvisorItemState objects on AdvisorHistory, each split
            // into the owner's own row. One AdvisorHistory row therefore holds its ID,
            // ChangedItemType and Timestamp plus 34 more columns, an Ignored and a State for each
            // navigation, named by convention like AntiVirusPrograms_Ignored and
            // AntiVirusPrograms_State.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
            {
                // The owned object's key, AdvisorHistoryID, is also its foreign key to the owner,
                // so it shares the owner's ID column instead of adding one. The same
                // AdvisorItemState class is reused under a different navigation name in each of
                // the seventeen blocks.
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

                // Each OwnsOne block repeats the same three properties, key and owner link. Only
                // the navigation name changes, and that name is the prefix of the block's two
                // columns.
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

                // All seventeen owned navigations are marked required, so every AdvisorHistory is
                // expected to carry every state. Because Ignored and State are non-nullable, each
                // row stores all 34 values.
                b.Navigation("AntiVirusPrograms")
                    .IsRequired();

                b.Navigation("BrowserGuard")
                    .IsRequired();

                b.Navigation("BruteForceProtection")
                    .IsRequired();

                b.Navigation("ChromeUpdates")
                    .IsRequired();

                b.Navigation("DeviceUptime")
                    .IsRequired();

                b.Navigation("ExploitProtection")
                    .IsRequired();

                b.Navigation("Firewall")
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

                b.Navigation("WebProtection")
                    .IsRequired();

                b.Navigation("Wifi")
                    .IsRequired();

                b.Navigation("WindowsUpdates")
                    .IsRequired();
            });

            // AmplitudeEvent owns EventProperties and UserProperties, and both are split into the
            // AmplitudeEvents row. Their columns take the prefixes EventProperties_ and
            // UserProperties_, which is how Up's EventProperties_ExperimentId column gets its
            // name.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
            {
                b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeEventProperties", "EventProperties", b1 =>
                {
                    // AmplitudeEventID is both the owned object's key and its foreign key. It
                    // therefore shares the owner's ID column rather than creating a second one.
                    b1.Property<Guid>("AmplitudeEventID")
                        .HasColumnType("TEXT");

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

                    // ExperimentId is the owned property whose column Up adds. Its JSON name,
                    // "experimentId", differs from the column name EventProperties_ExperimentId,
                    // since the annotations never rename columns.
                    b1.Property<string>("ExperimentId")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "experimentId");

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

                    // The same key-equals-foreign-key pattern as on AdvisorHistory ties each
                    // EventProperties object to exactly one AmplitudeEvents row.
                    b1.HasKey("AmplitudeEventID");

                    b1.ToTable("AmplitudeEvents");

                    // This annotation gives the whole owned object the JSON name
                    // "event_properties", while each property inside carries its own JSON field
                    // name. None of these names change the table layout.
                    b1.HasAnnotation("Relational:JsonPropertyName", "event_properties");

                    b1.WithOwner()
                        .HasForeignKey("AmplitudeEventID");
                });

                b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeUserProperties", "UserProperties", b1 =>
                {
                    b1.Property<Guid>("AmplitudeEventID")
                        .HasColumnType("TEXT");

                    b1.Property<string>("AdvisorScore")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "AdvisorScore");

                    b1.Property<string>("AdvisorStatus")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "AdvisorStatus");

                    b1.Property<string>("AffiliateId")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "AffiliateId");

                    // An example of a JSON name diverging from the property: AntiVirus is named
                    // "AV" in JSON, while its column follows the convention and would be
                    // UserProperties_AntiVirus.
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

                    // The JSON names here contain spaces, a colon and dots. These are field names
                    // for JSON, not column names. The bool is non-nullable, so every event row
                    // stores a value for it.
                    b1.Property<bool>("SettingsNotificationAdvisorEnabled")
                        .HasColumnType("INTEGER")
                        .HasAnnotation("Relational:JsonPropertyName", "Settings: Notifications.Advisor");

                    b1.Property<bool>("SettingsNotificationPromotionalMessagesEnabled")
                        .HasColumnType("INTEGER")
                        .HasAnnotation("Relational:JsonPropertyName", "Settings: Notifications.PromotionalMessages");

                    b1.HasKey("AmplitudeEventID");

                    b1.ToTable("AmplitudeEvents");

                    // "user_properties" names the UserProperties object in JSON, alongside the
                    // "event_properties" name given to EventProperties.
                    b1.HasAnnotation("Relational:JsonPropertyName", "user_properties");

                    b1.WithOwner()
                        .HasForeignKey("AmplitudeEventID");
                });

                // Both owned objects are required. Every EventProperties property is a nullable
                // string, so the required flag is what makes EF create an EventProperties object
                // even when all of its columns are NULL; an optional owned object with all-null
                // columns would load as null.
                b.Navigation("EventProperties")
                    .IsRequired();

                b.Navigation("UserProperties")
                    .IsRequired();
            });
#pragma warning restore 612, 618
        }
    }
}
