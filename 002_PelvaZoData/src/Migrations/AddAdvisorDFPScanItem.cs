/*
 * Adds two NOT NULL columns, DFPScan_Ignored and DFPScan_State, to the AdvisorHistory table and
 * drops them again on rollback, so each advisor history row can store the ignored flag and state
 * of one more advisor item. EF Core finds the class through its attributes, runs Up when migrating
 * forward past it and Down when reverting below it. BuildTargetModel issues no SQL: it records the
 * whole model as it stands once Up has run. The column names Up creates must equal the ones EF
 * Core derives there for the DFPScan owned item.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using PelvaZo.Data;
using PelvaZo.Services.Dto.Models;
using System;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <summary>
    /// Binds this migration to AppDbContext, so the migrations tooling and Database.Migrate for
    /// that context pick it up and other contexts ignore it. The Migration attribute below gives
    /// the ID that EF Core sorts migrations by and records in its history table once Up succeeds. A
    /// database whose history already lists that ID skips Up, so editing Up later never reaches
    /// databases that already applied it.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20250317091432_AddAdvisorDFPScanItem")]
    public class AddAdvisorDFPScanItem : Migration
    {
        /// <summary>
        /// Both statements only extend the existing AdvisorHistory table. Up inserts, updates and
        /// removes no rows, and it leaves the other tables, including the seeded TelemetrySettings
        /// row, as they are.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The property is a bool but the column type is INTEGER, as for every bool in this
            // model, so false is stored as 0 and true as 1. The default is what lets NOT NULL work
            // on a table that already holds rows, because each existing row receives false.
            // Example: a database with four history rows before Up still has four rows afterwards,
            // each with DFPScan_Ignored 0, and each loads with a DFPScan item that is not ignored.
            migrationBuilder.AddColumn<bool>("DFPScan_Ignored", "AdvisorHistory", type: "INTEGER", nullable: false, defaultValue: false);
            // Same reasoning as the flag above: existing rows need a value to satisfy NOT NULL,
            // and 0 is also what an int property holds before anything sets it. What a given State
            // number means is decided by the model type, not here; this step only ensures that
            // every row has some integer. A row created before Up reads back with DFPScan.State
            // equal to 0 until the application writes another value.
            migrationBuilder.AddColumn<int>("DFPScan_State", "AdvisorHistory", type: "INTEGER", nullable: false, defaultValue: 0);
        }

        /// <summary>
        /// Reverts Up by removing the two columns it added. Their data is not kept anywhere: a row
        /// holding DFPScan_State 3 that goes through Down and then Up again comes back with 0, the
        /// AddColumn default, and DFPScan_Ignored comes back false.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Neither column depends on the other, so the order of the two drops does not matter.
            // Both must go, because a later run of Up tries to add both columns again and adding a
            // column that already exists fails.
            migrationBuilder.DropColumn("DFPScan_Ignored", "AdvisorHistory");
            migrationBuilder.DropColumn("DFPScan_State", "AdvisorHistory");
        }

        /// <summary>
        /// Describes the complete model after this migration, entity by entity. Types are named by
        /// strings instead of CLR types, so this description does not depend on the current model
        /// classes. Nothing here touches the database; the EF Core tools read it when they compare
        /// model states, for instance when this migration is removed again.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            #pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.4");

            // Each row holds four unsigned counters and a time. The counters are uint in the model
            // but are stored in INTEGER columns like the other numeric values here.
            modelBuilder.Entity("PelvaZo.Services.BrowserGuardDetectionCount", b =>
                {
                    // A long key with ValueGeneratedOnAdd: the database supplies the value on
                    // insert, so callers do not set ID and instead read the assigned number back
                    // after saving.
                    b.Property<long>("ID").ValueGeneratedOnAdd().HasColumnType("INTEGER");
                    b.Property<uint>("AdsTrackers").HasColumnType("INTEGER").HasColumnName("AdsTrackers");
                    b.Property<uint>("Malware").HasColumnType("INTEGER").HasColumnName("Malware");
                    b.Property<uint>("Scams").HasColumnType("INTEGER").HasColumnName("Scams");
                    // HasColumnName pins the spelling TimeStamp, which this table shares with
                    // Notifications, while AdvisorHistory and AmplitudeEvents use Timestamp.
                    // Renaming the property would not rename the column. DateTime values are
                    // stored as TEXT throughout this model.
                    b.Property<DateTime>("TimeStamp").HasColumnType("TEXT").HasColumnName("TimeStamp");
                    b.Property<uint>("UserBlocks").HasColumnType("INTEGER").HasColumnName("UserBlocks");
                    b.HasKey("ID");
                    // The null schema argument maps the entity to a table with no schema
                    // qualifier. Every top-level table in this model is mapped the same way.
                    b.ToTable("BrowserGuard", (string)null);
                });

            // Guid keys with ValueGeneratedOnAdd, used here and in most tables below, get a new
            // Guid from EF Core when the entity is added without one. Those rows therefore never
            // rely on the database to number them.
            modelBuilder.Entity("PelvaZo.Services.Dto.ControllerConfigurationState", b =>
                {
                    b.Property<Guid>("ID").ValueGeneratedOnAdd().HasColumnType("TEXT");
                    b.Property<bool>("Initialized").HasColumnType("INTEGER").HasColumnName("Initialized");
                    b.Property<bool>("IsLicensed").HasColumnType("INTEGER").HasColumnName("IsLicensed");
                    b.Property<int>("Type").HasColumnType("INTEGER").HasColumnName("Type");
                    b.HasKey("ID");
                    b.ToTable("ControllerConfigurationStates", (string)null);
                });

            // Only the key, ChangedItemType and Timestamp are declared for AdvisorHistory here.
            // The per-item Ignored and State columns, including the two that Up adds, belong to
            // the owned AdvisorItemState values configured in the second AdvisorHistory block.
            // Those values are stored in this same table.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
                {
                    b.Property<Guid>("ID").ValueGeneratedOnAdd().HasColumnType("TEXT");
                    b.Property<int>("ChangedItemType").HasColumnType("INTEGER").HasColumnName("ChangedItemType");
                    b.Property<DateTime>("Timestamp").HasColumnType("TEXT").HasColumnName("Timestamp");
                    b.HasKey("ID");
                    b.ToTable("AdvisorHistory", (string)null);
                });

            // Each event row carries its own Guid key and scalar fields here. The two owned
            // property groups defined near the end are stored as extra columns of this same
            // AmplitudeEvents table.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    b.Property<Guid>("ID").ValueGeneratedOnAdd().HasColumnType("TEXT").HasColumnName("ID");
                    // The JsonPropertyName annotations record the snake_case names these
                    // properties carry in JSON. They do not name columns, since HasColumnName does
                    // that, so a column and its JSON key can differ; for example, the column
                    // AppVersion has the JSON key app_version.
                    b.Property<string>("AppVersion").HasColumnType("TEXT").HasColumnName("AppVersion").HasAnnotation("Relational:JsonPropertyName", "app_version");
                    b.Property<string>("DeviceId").HasColumnType("TEXT").HasColumnName("DeviceId").HasAnnotation("Relational:JsonPropertyName", "device_id");
                    b.Property<string>("EventType").HasColumnType("TEXT").HasColumnName("EventType").HasAnnotation("Relational:JsonPropertyName", "event_type");
                    b.Property<string>("Language").HasColumnType("TEXT").HasColumnName("Language").HasAnnotation("Relational:JsonPropertyName", "language");
                    b.Property<string>("OSVersion").HasColumnType("TEXT").HasColumnName("OSVersion").HasAnnotation("Relational:JsonPropertyName", "os_version");
                    b.Property<string>("Platform").HasColumnType("TEXT").HasColumnName("Platform").HasAnnotation("Relational:JsonPropertyName", "platform");
                    b.Property<DateTime>("Timestamp").HasColumnType("TEXT").HasColumnName("Timestamp");
                    b.HasKey("ID");
                    b.ToTable("AmplitudeEvents", (string)null);
                });

            // All seven settings are non-nullable ints, so every row must give each of them a
            // value. The single seeded row below supplies them.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.TelemetrySettings", b =>
                {
                    b.Property<Guid>("ID").ValueGeneratedOnAdd().HasColumnType("TEXT").HasColumnName("ID");
                    b.Property<int>("BatchTimerIntervalMinutes").HasColumnType("INTEGER").HasColumnName("BatchTimerIntervalMinutes");
                    b.Property<int>("RequestMaxBatchCount").HasColumnType("INTEGER").HasColumnName("RequestMaxBatchCount");
                    b.Property<int>("RequestMaxBatchSizeMB").HasColumnType("INTEGER").HasColumnName("RequestMaxBatchSizeMB");
                    b.Property<int>("RequestMaxRetryAttempts").HasColumnType("INTEGER").HasColumnName("RequestMaxRetryAttempts");
                    b.Property<int>("RequestRetryIntervalSeconds").HasColumnType("INTEGER").HasColumnName("RequestRetryIntervalSeconds");
                    b.Property<int>("RequestTimeoutSeconds").HasColumnType("INTEGER").HasColumnName("RequestTimeoutSeconds");
                    b.Property<int>("StoredEventMaxAgeDays").HasColumnType("INTEGER").HasColumnName("StoredEventMaxAgeDays");
                    b.HasKey("ID");
                    b.ToTable("TelemetrySettings", (string)null);
                    // Seed data is part of the model. The row is identified by its fixed Guid, so
                    // changing any of these numbers later produces an update of that one row in
                    // the next migration, not a second insert. Units exist only in the names: the
                    // database sees 5, 1000, 1, 5, 1, 100 and 30 as bare integers, so
                    // RequestTimeoutSeconds is 100 and BatchTimerIntervalMinutes is 5.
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

            // Holds one flag per Guid-keyed row. Because the flag is a non-nullable bool, each row
            // stores it as 0 or 1.
            modelBuilder.Entity("PelvaZo.Services.Dto.NotificationCenterData", b =>
                {
                    b.Property<Guid>("ID").ValueGeneratedOnAdd().HasColumnType("TEXT");
                    b.Property<bool>("AreNotificationsViewed").HasColumnType("INTEGER").HasColumnName("AreNotificationsViewed");
                    b.HasKey("ID");
                    b.ToTable("NotificationCenterData", (string)null);
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.NotificationSettings", b =>
                {
                    b.Property<Guid>("ID").ValueGeneratedOnAdd().HasColumnType("TEXT");
                    b.Property<bool>("Enabled").HasColumnType("INTEGER").HasColumnName("Enabled");
                    // TimeSpan values are stored as TEXT, that is as a string rather than a
                    // number, and TimeRemaining in the notification types below is stored the same
                    // way.
                    b.Property<TimeSpan>("Interval").HasColumnType("TEXT").HasColumnName("Interval");
                    // NextDisplayTime is a non-nullable DateTime, so every settings row must carry
                    // one, stored as TEXT.
                    b.Property<DateTime>("NextDisplayTime").HasColumnType("TEXT").HasColumnName("NextDisplayTime");
                    b.Property<int>("NotificationType").HasColumnType("INTEGER").HasColumnName("NotificationType");
                    b.HasKey("ID");
                    b.ToTable("NotificationSettings", (string)null);
                });

            // Root of a table-per-hierarchy mapping. This type and the 30 types that name it as
            // their base share the single Notifications table, and each row's Discriminator says
            // which type it is.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RawNotification", b =>
                {
                    // The key is a string with no value generation, so the code that creates a
                    // notification must set ID before saving. Two notifications with the same ID
                    // cannot both be stored.
                    b.Property<string>("ID").HasColumnType("TEXT").HasColumnName("ID");
                    // Required and given no explicit column name, so the column is called
                    // Discriminator. EF Core fills it from the entity's type on insert and uses it
                    // to choose the CLR type when reading.
                    b.Property<string>("Discriminator").IsRequired().HasColumnType("TEXT");
                    b.Property<bool>("IsRead").HasColumnType("INTEGER").HasColumnName("IsRead");
                    b.Property<int>("NotificationType").HasColumnType("INTEGER").HasColumnName("NotificationType");
                    b.Property<string>("RootTelemetry").HasColumnType("TEXT").HasColumnName("RootTelemetry");
                    b.Property<DateTime>("TimeStamp").HasColumnType("TEXT").HasColumnName("TimeStamp");
                    b.HasKey("ID");
                    b.ToTable("Notifications", (string)null);
                    // RawNotification rows themselves carry the string RawNotification. The
                    // discriminator strings, here and on each derived type, are stored in the
                    // rows, so changing one leaves existing rows with the old string, which no
                    // longer maps to that type.
                    b.HasDiscriminator<string>("Discriminator").HasValue("RawNotification");
                    // Selects table-per-hierarchy explicitly, which matches the single ToTable
                    // call above. No derived type below declares a table of its own.
                    b.UseTphMappingStrategy();
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.OverridableSettings", b =>
                {
                    b.Property<Guid>("ID").ValueGeneratedOnAdd().HasColumnType("TEXT");
                    b.Property<bool>("Enabled").HasColumnType("INTEGER").HasColumnName("Enabled");
                    b.Property<int>("Type").HasColumnType("INTEGER").HasColumnName("Type");
                    // Value is a nullable string kept apart from the Enabled flag, so a row can
                    // hold a value while it is disabled, or be enabled with no value.
                    b.Property<string>("Value").HasColumnType("TEXT").HasColumnName("Value");
                    b.HasKey("ID");
                    b.ToTable("OverridableSettings", (string)null);
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.UiSettings", b =>
                {
                    b.Property<Guid>("ID").ValueGeneratedOnAdd().HasColumnType("TEXT");
                    b.Property<string>("DeviceName").HasColumnType("TEXT").HasColumnName("DeviceName");
                    // Window geometry and the maximized flag are nullable, so a row can exist with
                    // none of them set. Readers get null for any value that was never stored.
                    b.Property<double?>("WindowHeight").HasColumnType("REAL").HasColumnName("WindowHeight");
                    b.Property<double?>("WindowLeft").HasColumnType("REAL").HasColumnName("WindowLeft");
                    b.Property<bool?>("WindowMaximized").HasColumnType("INTEGER").HasColumnName("WindowMaximized");
                    b.Property<double?>("WindowTop").HasColumnType("REAL").HasColumnName("WindowTop");
                    b.Property<double?>("WindowWidth").HasColumnType("REAL").HasColumnName("WindowWidth");
                    b.HasKey("ID");
                    b.ToTable("UiSettings", (string)null);
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
                {
                    // Like every type below, this type has no table of its own. Its properties
                    // become extra columns of Notifications, and rows of other types are written
                    // without values in those columns.
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    // ValueGeneratedOnUpdateSometimes appears on exactly those derived-type
                    // properties whose column name is also mapped by another type in this
                    // hierarchy, and on none that are not. DetectionId, for instance, is shared
                    // with the exploit, quarantine, RTP threat and website notifications. The
                    // marker tells EF Core that the shared column's value does not come from this
                    // property alone.
                    b.Property<string>("DetectionId").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("DetectionId");
                    b.Property<string>("ObjectName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ObjectName");
                    b.Property<string>("ThreatName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ThreatName");
                    // Stored in Discriminator for rows of this type. The value matches the class
                    // name but is fixed here, so renaming the class would not change what the rows
                    // contain.
                    b.HasDiscriminator().HasValue("ArwThreatNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.AutoRenewalFailedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    // TimeRemaining is declared by this type and by LicenseExpiredNotification,
                    // and both map to the one TimeRemaining column. The row's Discriminator alone
                    // decides which type reads it.
                    b.Property<TimeSpan>("TimeRemaining").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("TimeRemaining");
                    b.HasDiscriminator().HasValue("AutoRenewalFailedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ExploitBlockedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    // Besides DetectionId, this type's five other columns are used by no other
                    // notification type, which is why they lack the shared-column marker.
                    b.Property<string>("AppDisplayName").HasColumnType("TEXT").HasColumnName("AppDisplayName");
                    b.Property<string>("BlockedFileName").HasColumnType("TEXT").HasColumnName("BlockedFileName");
                    b.Property<string>("DetectionId").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("DetectionId");
                    b.Property<string>("LayerText").HasColumnType("TEXT").HasColumnName("LayerText");
                    b.Property<string>("ProtectionTechnique").HasColumnType("TEXT").HasColumnName("ProtectionTechnique");
                    b.Property<string>("Url").HasColumnType("TEXT").HasColumnName("Url");
                    b.HasDiscriminator().HasValue("ExploitBlockedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.IrisNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    // Audience, Campaign, Content and Type have no HasColumnName, so their columns
                    // take the property names by convention. Renaming one of those properties
                    // therefore renames its column, unlike the explicitly named ones.
                    b.Property<string>("Audience").HasColumnType("TEXT");
                    b.Property<string>("Campaign").HasColumnType("TEXT");
                    b.Property<string>("Category").HasColumnType("TEXT").HasColumnName("Category");
                    b.Property<string>("Content").HasColumnType("TEXT");
                    // ExperimentId and Variant are shared by this type, LicenseExpiredNotification
                    // and TrialLifecycleNotification. Each of them writes the same two columns,
                    // and the Discriminator separates the rows.
                    b.Property<string>("ExperimentId").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ExperimentId");
                    b.Property<int>("TargetId").HasColumnType("INTEGER").HasColumnName("TargetId");
                    b.Property<string>("Type").HasColumnType("TEXT");
                    b.Property<string>("Variant").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("Variant");
                    b.HasDiscriminator().HasValue("IrisNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.LicenseExpiredNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    // AutoRenewEnabled and IsTrial belong to this type only, so they carry no
                    // shared-column marker.
                    b.Property<bool>("AutoRenewEnabled").HasColumnType("INTEGER").HasColumnName("AutoRenewEnabled");
                    b.Property<string>("ExperimentId").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ExperimentId");
                    b.Property<bool>("IsTrial").HasColumnType("INTEGER").HasColumnName("IsTrial");
                    b.Property<TimeSpan>("TimeRemaining").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("TimeRemaining");
                    b.Property<string>("Variant").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("Variant");
                    b.HasDiscriminator().HasValue("LicenseExpiredNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
                {
                    // This type adds no properties, so its rows differ from a plain
                    // RawNotification only in the Discriminator value. Nine other types below are
                    // declared the same way.
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    b.HasDiscriminator().HasValue("MassUnquarantineCompletedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MwacActionPromptedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    // MessageId is a uint here and in RtpActionPromptedNotification, but a ulong
                    // in the two RtpActionPrompted variants below, and all four map to one INTEGER
                    // column. Each row belongs to exactly one type, so a value written as uint is
                    // read back only as uint.
                    b.Property<uint>("MessageId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("MessageId");
                    b.Property<string>("ObjectName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ObjectName");
                    b.Property<int>("RuleId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("RuleId");
                    b.Property<string>("ThreatName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ThreatName");
                    b.HasDiscriminator().HasValue("MwacActionPromptedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ProtectionDisabledNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    b.HasDiscriminator().HasValue("ProtectionDisabledNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.QuarantineItemAddedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    b.Property<string>("DetectionId").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("DetectionId");
                    b.Property<string>("ObjectPath").HasColumnType("TEXT").HasColumnName("ObjectPath");
                    b.Property<string>("QuarantineItemId").HasColumnType("TEXT").HasColumnName("QuarantineItemId");
                    b.Property<int>("ThreatId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("ThreatId");
                    b.Property<string>("ThreatName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ThreatName");
                    b.HasDiscriminator().HasValue("QuarantineItemAddedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RebootNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    // IsSnoozable belongs to this type only. Being a non-nullable bool, it is
                    // written as 0 or 1 for each reboot notification.
                    b.Property<bool>("IsSnoozable").HasColumnType("INTEGER").HasColumnName("IsSnoozable");
                    b.HasDiscriminator().HasValue("RebootNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedAmsiNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    b.Property<string>("EventParameters").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("EventParameters");
                    b.Property<ulong>("MessageId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("MessageId");
                    b.Property<string>("ObjectName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ObjectName");
                    // PromptOptions is shared only with
                    // RtpActionPromptedBlockedDriverNotification, which declares the same eight
                    // properties with the same column names.
                    b.Property<int>("PromptOptions").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("PromptOptions");
                    b.Property<int>("RuleId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("RuleId");
                    b.Property<int>("ThreatId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("ThreatId");
                    b.Property<string>("ThreatName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ThreatName");
                    b.Property<int>("ThreatType").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("ThreatType");
                    b.HasDiscriminator().HasValue("RtpActionPromptedAmsiNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedBlockedDriverNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    b.Property<string>("EventParameters").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("EventParameters");
                    b.Property<ulong>("MessageId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("MessageId");
                    b.Property<string>("ObjectName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ObjectName");
                    b.Property<int>("PromptOptions").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("PromptOptions");
                    b.Property<int>("RuleId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("RuleId");
                    b.Property<int>("ThreatId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("ThreatId");
                    b.Property<string>("ThreatName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ThreatName");
                    b.Property<int>("ThreatType").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("ThreatType");
                    b.HasDiscriminator().HasValue("RtpActionPromptedBlockedDriverNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    // Unlike the two variants above, this type declares no EventParameters,
                    // PromptOptions or ThreatType. Its rows therefore leave those shared columns
                    // unset even though sibling types fill them.
                    b.Property<uint>("MessageId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("MessageId");
                    b.Property<string>("ObjectName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ObjectName");
                    b.Property<int>("RuleId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("RuleId");
                    b.Property<int>("ThreatId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("ThreatId");
                    b.Property<string>("ThreatName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ThreatName");
                    b.HasDiscriminator().HasValue("RtpActionPromptedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpThreatAmsiNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    b.Property<string>("DetectionId").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("DetectionId");
                    b.Property<string>("EventParameters").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("EventParameters");
                    b.Property<string>("ObjectName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ObjectName");
                    b.Property<int>("RuleId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("RuleId");
                    b.Property<int>("ThreatId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("ThreatId");
                    b.Property<string>("ThreatName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ThreatName");
                    b.Property<int>("ThreatType").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("ThreatType");
                    b.HasDiscriminator().HasValue("RtpThreatAmsiNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpThreatBlockedDriverNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    b.Property<string>("DetectionId").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("DetectionId");
                    b.Property<string>("EventParameters").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("EventParameters");
                    b.Property<string>("ObjectName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ObjectName");
                    b.Property<int>("RuleId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("RuleId");
                    b.Property<int>("ThreatId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("ThreatId");
                    b.Property<string>("ThreatName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ThreatName");
                    b.Property<int>("ThreatType").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("ThreatType");
                    b.HasDiscriminator().HasValue("RtpThreatBlockedDriverNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpThreatNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    b.Property<string>("DetectionId").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("DetectionId");
                    b.Property<string>("ObjectName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ObjectName");
                    b.Property<int>("RuleId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("RuleId");
                    b.Property<int>("ThreatId").ValueGeneratedOnUpdateSometimes().HasColumnType("INTEGER").HasColumnName("ThreatId");
                    b.Property<string>("ThreatName").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ThreatName");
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
                    // These three flags belong to scan notifications alone. As non-nullable bools,
                    // they are written for every row of this type.
                    b.Property<bool>("AutoClean").HasColumnType("INTEGER").HasColumnName("AutoClean");
                    b.Property<bool>("HasDetections").HasColumnType("INTEGER").HasColumnName("HasDetections");
                    b.Property<bool>("PupOrPumOnly").HasColumnType("INTEGER").HasColumnName("PupOrPumOnly");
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
                    // DisplayWhenUiVisible is unique to this type, so it has its own column
                    // without the shared-column marker.
                    b.Property<bool>("DisplayWhenUiVisible").HasColumnType("INTEGER").HasColumnName("DisplayWhenUiVisible");
                    b.HasDiscriminator().HasValue("SupportToolNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.TrialLifecycleNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    b.Property<string>("ExperimentId").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("ExperimentId");
                    // LifecycleNotificationType is an int used only by this type, while
                    // ExperimentId and Variant share columns with the Iris and license-expired
                    // notifications.
                    b.Property<int>("LifecycleNotificationType").HasColumnType("INTEGER").HasColumnName("LifecycleNotificationType");
                    b.Property<string>("Variant").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("Variant");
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
                    // AutoConnectReason and ConnectionState in the two VPN types below are
                    // separate int columns, each used by one type only.
                    b.Property<int>("AutoConnectReason").HasColumnType("INTEGER").HasColumnName("AutoConnectReason");
                    b.HasDiscriminator().HasValue("VpnAutoConnectNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnConnectionNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    b.Property<int>("ConnectionState").HasColumnType("INTEGER").HasColumnName("ConnectionState");
                    b.HasDiscriminator().HasValue("VpnConnectionNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnReconnectFromPauseNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    b.HasDiscriminator().HasValue("VpnReconnectFromPauseNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WebsiteBlockedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");
                    // Apart from DetectionId, all of this type's columns belong to it alone, so
                    // only DetectionId carries the shared-column marker.
                    b.Property<string>("BlockListName").HasColumnType("TEXT").HasColumnName("BlockListName");
                    b.Property<string>("DetectionId").ValueGeneratedOnUpdateSometimes().HasColumnType("TEXT").HasColumnName("DetectionId");
                    // Direction and Disposition are bools in this type, so each holds one of two
                    // values, stored as 0 or 1 like every other bool in this model.
                    b.Property<bool>("Direction").HasColumnType("INTEGER").HasColumnName("Direction");
                    b.Property<bool>("Disposition").HasColumnType("INTEGER").HasColumnName("Disposition");
                    b.Property<string>("Domain").HasColumnType("TEXT").HasColumnName("Domain");
                    b.Property<string>("IpAddress").HasColumnType("TEXT").HasColumnName("IpAddress");
                    // Port is a non-nullable int on this type, stored as INTEGER together with the
                    // IpAddress and Domain text of the blocked connection.
                    b.Property<int>("Port").HasColumnType("INTEGER").HasColumnName("Port");
                    b.Property<string>("ProcessPath").HasColumnType("TEXT").HasColumnName("ProcessPath");
                    b.Property<bool>("ReportOnly").HasColumnType("INTEGER").HasColumnName("ReportOnly");
                    b.Property<int>("ThreatCategory").HasColumnType("INTEGER").HasColumnName("ThreatCategory");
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

            // A second block for AdvisorHistory adds its ownership. Each of the 23 navigations
            // below is an owned AdvisorItemState stored in the AdvisorHistory table itself, so one
            // row holds the history entry plus an Ignored and State pair for every item. EF Core
            // names each pair's columns after the navigation and property, for example
            // DFPScan_Ignored and DFPScan_State.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
                {
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "AdsLockScreen", b1 =>
                        {
                            // AdvisorHistoryID both identifies the owned value and points back to
                            // its owner. Because the value is mapped to the owner's table, it
                            // lives in the owner's row and adds no row of its own.
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            // The foreign key to the owner ties each item's lifetime to its
                            // AdvisorHistory row. Deleting the row removes every item with it, and
                            // no item can exist without one.
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "AdsStartMenu", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "AntiVirusPrograms", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "BrowserGuard", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "BruteForceProtection", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "ChromeUpdates", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    // This is the item the migration introduces. Its Ignored and State properties
                    // become the DFPScan_Ignored and DFPScan_State columns that Up adds, with the
                    // same INTEGER types.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "DFPScan", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "DeviceUptime", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "ExploitProtection", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "Firewall", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "MBAutoUpdates", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "MalwareProtection", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "RansomwareProtection", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "RecentScans", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "ScheduledScans", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "StartupImpact", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "TailoredExperiences", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "TamperProtection", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "UACSettings", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "WebProtection", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "Wifi", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "WindowsAdvertisingID", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "WindowsUpdates", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID").HasColumnType("TEXT");
                            b1.Property<bool>("Ignored").HasColumnType("INTEGER");
                            b1.Property<int>("State").HasColumnType("INTEGER");
                            b1.HasKey("AdvisorHistoryID");
                            b1.ToTable("AdvisorHistory");
                            b1.WithOwner().HasForeignKey("AdvisorHistoryID");
                        });

                    // All 23 owned items are marked required, which fits their NOT NULL columns.
                    // EF Core expects each AdvisorHistory row to load with every item present,
                    // never with one of these navigations null.
                    b.Navigation("AdsLockScreen").IsRequired();
                    b.Navigation("AdsStartMenu").IsRequired();
                    b.Navigation("AntiVirusPrograms").IsRequired();
                    b.Navigation("BrowserGuard").IsRequired();
                    b.Navigation("BruteForceProtection").IsRequired();
                    b.Navigation("ChromeUpdates").IsRequired();
                    // Being required is why Up gives DFPScan_Ignored and DFPScan_State defaults.
                    // Rows stored before this migration must still produce a DFPScan item when
                    // loaded, and the defaults make that item false and 0.
                    b.Navigation("DFPScan").IsRequired();
                    b.Navigation("DeviceUptime").IsRequired();
                    b.Navigation("ExploitProtection").IsRequired();
                    b.Navigation("Firewall").IsRequired();
                    b.Navigation("MBAutoUpdates").IsRequired();
                    b.Navigation("MalwareProtection").IsRequired();
                    b.Navigation("RansomwareProtection").IsRequired();
                    b.Navigation("RecentScans").IsRequired();
                    b.Navigation("ScheduledScans").IsRequired();
                    b.Navigation("StartupImpact").IsRequired();
                    b.Navigation("TailoredExperiences").IsRequired();
                    b.Navigation("TamperProtection").IsRequired();
                    b.Navigation("UACSettings").IsRequired();
                    b.Navigation("WebProtection").IsRequired();
                    b.Navigation("Wifi").IsRequired();
                    b.Navigation("WindowsAdvertisingID").IsRequired();
                    b.Navigation("WindowsUpdates").IsRequired();
                });

            // Ownership for AmplitudeEvent is declared in the same form as for AdvisorHistory. The
            // two owned groups are stored in the AmplitudeEvents table and keyed by
            // AmplitudeEventID.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeEventProperties", "EventProperties", b1 =>
                        {
                            // Apart from this key, every EventProperties property is a nullable
                            // string, so an event can carry any subset of them. Values that look
                            // numeric, such as DaysRemaining and ThreatsFound, are stored as text
                            // too.
                            b1.Property<Guid>("AmplitudeEventID").HasColumnType("TEXT");
                            b1.Property<string>("Action").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "action");
                            b1.Property<string>("Audience").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "audience");
                            b1.Property<string>("Campaign").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "campaign");
                            b1.Property<string>("Category").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "category");
                            b1.Property<string>("Content").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "content");
                            b1.Property<string>("CtaName").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "cta_name");
                            b1.Property<string>("DaysRemaining").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "days_remaining");
                            // The JSON names here mix styles, with cta_name and days_remaining
                            // beside daysSincePurchase and experimentId. Each one must be kept
                            // exactly as written, since none can be derived from its property name
                            // by a single rule.
                            b1.Property<string>("DaysSincePurchase").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "daysSincePurchase");
                            b1.Property<string>("Duration").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "duration");
                            b1.Property<string>("ExperimentId").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "experimentId");
                            b1.Property<string>("IdtpStatus").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "idtpStatus");
                            b1.Property<string>("IsFirstActivation").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "isFirstActivation");
                            b1.Property<string>("Page").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "page");
                            b1.Property<string>("Reason").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "reason");
                            b1.Property<string>("ScanTrigger").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "scanTrigger");
                            b1.Property<string>("ScanType").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "scanType");
                            b1.Property<string>("Source").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "source");
                            b1.Property<string>("ThreatsFound").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "threatsFound");
                            b1.Property<string>("ThreatsQuarantined").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "threatsQuarantined");
                            b1.Property<string>("Type").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "type");
                            b1.Property<string>("Url").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "url");
                            b1.Property<string>("Variant").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "variant");
                            b1.Property<string>("WhatsNewVersion").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "whatsNewVersion");
                            b1.HasKey("AmplitudeEventID");
                            b1.ToTable("AmplitudeEvents");
                            // The group itself also carries a JSON name, event_properties,
                            // alongside the per-property names. These annotations do not change
                            // the columns, which are named from the navigation and property, for
                            // example EventProperties_Action.
                            b1.HasAnnotation("Relational:JsonPropertyName", "event_properties");
                            b1.WithOwner().HasForeignKey("AmplitudeEventID");
                        });

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeUserProperties", "UserProperties", b1 =>
                        {
                            b1.Property<Guid>("AmplitudeEventID").HasColumnType("TEXT");
                            b1.Property<string>("AdvisorIgnoredIssues").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "AdvisorIgnoredIssues");
                            b1.Property<string>("AdvisorOpenIssues").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "AdvisorOpenIssues");
                            b1.Property<string>("AdvisorResolvedIssues").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "AdvisorResolvedIssues");
                            b1.Property<string>("AdvisorScore").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "AdvisorScore");
                            b1.Property<string>("AdvisorStatus").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "AdvisorStatus");
                            b1.Property<string>("AffiliateId").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "AffiliateId");
                            // Most JSON names in this group equal the property name, but AntiVirus
                            // carries AV. The settings properties carry names with a colon and a
                            // space, such as Settings: AutoUpdate, which no C# identifier could
                            // spell.
                            b1.Property<string>("AntiVirus").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "AV");
                            b1.Property<string>("DeviceName").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "DeviceName");
                            b1.Property<string>("InstallationToken").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "InstallationToken");
                            b1.Property<string>("LicenseStatePremium").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "LicenseStatePremium");
                            b1.Property<string>("LicenseStatePrivacy").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "LicenseStatePrivacy");
                            b1.Property<string>("PartnerId").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "PartnerId");
                            b1.Property<string>("PartnerName").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "PartnerName");
                            // The settings flags are bool?, so null is stored apart from false.
                            // The string-valued settings, such as SettingsDisplayTheme and
                            // SettingsThreatIntelligencePeriod, are nullable text.
                            b1.Property<bool?>("SettingsAutoUpdateEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: AutoUpdate");
                            b1.Property<bool?>("SettingsBetaUpdatesEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: BetaUpdates");
                            b1.Property<string>("SettingsDisplayTheme").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "Settings: DisplayTheme");
                            b1.Property<bool?>("SettingsEnhancedLoggingEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: EnhancedLogging");
                            b1.Property<string>("SettingsLanguage").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "Settings: Language");
                            b1.Property<string>("SettingsManualScanPerformance").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "Settings: ScanManualPerformance");
                            b1.Property<bool?>("SettingsNotificationAdvisorEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationAdvisor");
                            b1.Property<string>("SettingsNotificationCloseAfterInterval").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationCloseAfter");
                            b1.Property<bool?>("SettingsNotificationHideWhenNoThreatsOnScanEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationHideWhenNoThreatsOnScan");
                            b1.Property<bool?>("SettingsNotificationMonthlySecuritySummaryEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationMonthlySecuritySummary");
                            b1.Property<bool?>("SettingsNotificationPlayModeEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationPlayMode");
                            b1.Property<bool?>("SettingsNotificationPopUpsEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationPopUps");
                            b1.Property<bool?>("SettingsNotificationPromotionalMessagesEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationPromotionalMessages");
                            b1.Property<bool?>("SettingsNotificationRTPOffEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationRTPOff");
                            b1.Property<bool?>("SettingsNotificationScanHasNotRunEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanHasNotRun");
                            b1.Property<string>("SettingsNotificationScanHasNotRunInInterval").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanHasNotRunIn");
                            b1.Property<bool?>("SettingsNotificationScanNewFilesDownloadsEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanNewFilesDownloads");
                            b1.Property<string>("SettingsNotificationScanNewFilesDownloadsRemindMeInInterval").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanNewFilesDownloadsRemindMeIn");
                            b1.Property<bool?>("SettingsProxyServerEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: ProxyServer");
                            b1.Property<bool?>("SettingsRegisterWindowsSecurityCenterEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: RegisterWindowsSecurityCenter");
                            b1.Property<bool?>("SettingsRtpAdvancedProtectionEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: RtpAdvancedProtection");
                            b1.Property<bool?>("SettingsRtpAutoQuarantineEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: RtpAutoQuarantine");
                            b1.Property<bool?>("SettingsRtpAutoUnquarantineFalsePositiveEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: RtpAutoUnquarantineFalsePositive");
                            b1.Property<bool?>("SettingsRtpBlockMaliciousAttachmentsEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: RtpBlockMaliciousAttachments");
                            b1.Property<bool?>("SettingsRtpBruteForceProtectionEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: RtpBruteForceProtection");
                            b1.Property<bool?>("SettingsRtpExploitProtectionEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: RtpExploitProtection");
                            b1.Property<bool?>("SettingsRtpMalwareAndPupProtectionEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: RtpMalwareAndPupProtection");
                            b1.Property<bool?>("SettingsRtpRansomwareProtectionEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: RtpRansomwareProtection");
                            b1.Property<bool?>("SettingsRtpTamperProtectionEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: RtpTamperProtection");
                            b1.Property<bool?>("SettingsRtpWebProtectionEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: RtpWebProtection");
                            b1.Property<bool?>("SettingsScanAiDetectionsEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: ScanAIDetections");
                            b1.Property<bool?>("SettingsScanArchivesEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: ScanArchives");
                            b1.Property<string>("SettingsScanDetectionsPums").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "Settings: ScanDetectionsPums");
                            b1.Property<string>("SettingsScanDetectionsPups").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "Settings: ScanDetectionsPups");
                            b1.Property<bool?>("SettingsScanForRootkitsEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: ScanForRootkits");
                            b1.Property<bool?>("SettingsScanFromContextMenuEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: ScanFromContextMenu");
                            b1.Property<bool?>("SettingsSelfProtectionModuleEarlyStartEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: SelfProtectionModuleEarlyStart");
                            b1.Property<bool?>("SettingsSelfProtectionModuleEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: SelfProtectionModule");
                            b1.Property<bool?>("SettingsStartupRtpDelayEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: StartupRtpDelay");
                            b1.Property<bool?>("SettingsThreatIntelligenceEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: ThreatIntelligence");
                            b1.Property<string>("SettingsThreatIntelligencePeriod").HasColumnType("TEXT").HasAnnotation("Relational:JsonPropertyName", "Settings: ThreatIntelligencePeriod");
                            b1.Property<bool?>("SettingsThreatStatisticsTelemetryUsageEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: ThreatStatisticsAndUsageTelemetry");
                            b1.Property<bool?>("SettingsWindowsStartupLaunchBackgroundEnabled").HasColumnType("INTEGER").HasAnnotation("Relational:JsonPropertyName", "Settings: WindowsStartupLaunchBackground");
                            b1.HasKey("AmplitudeEventID");
                            b1.ToTable("AmplitudeEvents");
                            // Mirrors event_properties above: the whole group carries the JSON
                            // name user_properties, while its columns stay in AmplitudeEvents and
                            // are keyed by the same AmplitudeEventID.
                            b1.HasAnnotation("Relational:JsonPropertyName", "user_properties");
                            b1.WithOwner().HasForeignKey("AmplitudeEventID");
                        });

                    // Both groups are required, so a loaded event always has EventProperties and
                    // UserProperties objects even when every value inside them is null.
                    b.Navigation("EventProperties").IsRequired();
                    b.Navigation("UserProperties").IsRequired();
                });

            #pragma warning restore 612, 618
        }
    }
}
