/*
 * Describes one Entity Framework Core schema step for AppDbContext and a snapshot of the whole
 * model after that step. Up adds two nullable TEXT columns to AmplitudeEvents for the advisor
 * score and status of the owned UserProperties object. It also replaces the single seeded
 * TelemetrySettings row with one that has the same values and a new key. Down undoes both in
 * mirror order. BuildTargetModel records every entity, column, owned type and seed row as they
 * stand after Up, which EF Core compares against the next model change. The Migration attribute id
 * places this step among the context's other migrations.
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
    [Migration("20230925103805_AddedAdvisorScoreAndStateToAmplitudeUserProperties")]
    public class AddedAdvisorScoreAndStateToAmplitudeUserProperties : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // HasData seed rows are matched by primary key, so a changed seed key reaches the
            // database as a delete of the old row followed by an insert of the new one. The old
            // key is removed first so that at no point do two seed rows sit in the table.
            migrationBuilder.DeleteData(
                table: "TelemetrySettings",
                keyColumn: "ID",
                keyValue: new Guid("b4c514b5-49f0-4ada-96b7-4c2409528124"));

            // The column is nullable and has no default, so every AmplitudeEvents row that already
            // exists gets NULL here. The UserProperties_ prefix is EF Core's naming for a property
            // of an owned type that is stored in its owner's table: navigation name, underscore,
            // property name.
            migrationBuilder.AddColumn<string>(
                name: "UserProperties_AdvisorScore",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // This is the same shape as the AdvisorScore column, and neither column depends on the
            // other, so the two AddColumn calls could run in either order.
            migrationBuilder.AddColumn<string>(
                name: "UserProperties_AdvisorStatus",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // The values array is positional against the columns array. It gives
            // BatchTimerIntervalMinutes 5, RequestMaxBatchCount 1000, RequestMaxBatchSizeMB 1,
            // RequestMaxRetryAttempts 5, RequestRetryIntervalSeconds 1, RequestTimeoutSeconds 30
            // and StoredEventMaxAgeDays 30. These values and the key must match the HasData block
            // in BuildTargetModel, or the next generated migration will see a data difference and
            // emit another change.
            migrationBuilder.InsertData(
                table: "TelemetrySettings",
                columns: new[] { "ID", "BatchTimerIntervalMinutes", "RequestMaxBatchCount", "RequestMaxBatchSizeMB", "RequestMaxRetryAttempts", "RequestRetryIntervalSeconds", "RequestTimeoutSeconds", "StoredEventMaxAgeDays" },
                values: new object[] { new Guid("20d877c7-1b51-421b-aacf-c1084991d011"), 5, 1000, 1, 5, 1, 30, 30 });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down removes the row that Up inserted before it restores the old one, so the table
            // holds one seed row again once Down has finished.
            migrationBuilder.DeleteData(
                table: "TelemetrySettings",
                keyColumn: "ID",
                keyValue: new Guid("20d877c7-1b51-421b-aacf-c1084991d011"));

            // Dropping the column throws away any advisor score already recorded on stored events.
            // Running Up again brings the column back with NULL in every row, not with the old
            // values.
            migrationBuilder.DropColumn(
                name: "UserProperties_AdvisorScore",
                table: "AmplitudeEvents");

            // This mirrors the AdvisorScore drop. Any stored status values are lost in the same
            // way.
            migrationBuilder.DropColumn(
                name: "UserProperties_AdvisorStatus",
                table: "AmplitudeEvents");

            // Restores the previous seed row under its earlier key, with values identical to those
            // Up inserted. Only the key changes in either direction.
            migrationBuilder.InsertData(
                table: "TelemetrySettings",
                columns: new[] { "ID", "BatchTimerIntervalMinutes", "RequestMaxBatchCount", "RequestMaxBatchSizeMB", "RequestMaxRetryAttempts", "RequestRetryIntervalSeconds", "RequestTimeoutSeconds", "StoredEventMaxAgeDays" },
                values: new object[] { new Guid("b4c514b5-49f0-4ada-96b7-4c2409528124"), 5, 1000, 1, 5, 1, 30, 30 });
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // This annotation records the EF Core tooling version that produced the snapshot. It
            // is metadata and creates no schema object.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.4");

            // Per-row detection counters in the BrowserGuard table. The long ID is marked
            // ValueGeneratedOnAdd, so the database assigns it on insert and callers leave it at
            // zero.
            modelBuilder.Entity("PelvaZo.Services.BrowserGuardDetectionCount", b =>
                {
                    b.Property<long>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // The counters are uint in the model but sit in an INTEGER column. A value
                    // read back from the table has to fit in the unsigned range.
                    b.Property<uint>("AdsTrackers")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AdsTrackers");

                    b.Property<uint>("Malware")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Malware");

                    b.Property<uint>("Scams")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Scams");

                    // The DateTime is kept in a TEXT column, so any ordering or comparison done in
                    // SQL works on the stored string form.
                    b.Property<DateTime>("TimeStamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeStamp");

                    b.Property<uint>("UserBlocks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("UserBlocks");

                    // The only key is the generated ID. Nothing here stops two rows from having
                    // the same TimeStamp.
                    b.HasKey("ID");

                    // The table name BrowserGuard differs from the class name. The null schema
                    // leaves the table in the database's default schema.
                    b.ToTable("BrowserGuard", (string)null);
                });

            // This entity has a Guid key marked ValueGeneratedOnAdd. EF Core creates such keys on
            // the client when the property is still Guid.Empty at insert time.
            modelBuilder.Entity("PelvaZo.Services.Dto.ControllerConfigurationState", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // Each bool here is stored as INTEGER, holding 0 or 1.
                    b.Property<bool>("Initialized")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Initialized");

                    b.Property<bool>("IsLicensed")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsLicensed");

                    // Type is held as a plain integer. What each value means is defined by the
                    // entity class, not by the schema.
                    b.Property<int>("Type")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Type");

                    b.HasKey("ID");

                    b.ToTable("ControllerConfigurationStates", (string)null);
                });

            // This first block covers the scalar columns of AmplitudeEvents. The two owned objects
            // that share this table are set up in the second AmplitudeEvent block near the end of
            // the method.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // Unlike most Guid keys in this model, this one also has its column name set
                    // explicitly to ID.
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // The JSON name annotation app_version is carried on the model. The database
                    // column is still named AppVersion because HasColumnName sets it.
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

                    // Timestamp is the one scalar here with no JSON name annotation, unlike the
                    // other scalar columns of this entity.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("Timestamp");

                    b.HasKey("ID");

                    b.ToTable("AmplitudeEvents", (string)null);
                });

            // TelemetrySettings holds the batching and retry figures that Up and Down seed. Its
            // snapshot must stay in step with the InsertData calls above.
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

                    // This is the seed as it stands after Up, with the new key. If the key or any
                    // value here is edited, the next migration will issue DeleteData and
                    // InsertData again for this row.
                    b.HasData(
                        new
                        {
                            ID = new Guid("20d877c7-1b51-421b-aacf-c1084991d011"),
                            BatchTimerIntervalMinutes = 5,
                            RequestMaxBatchCount = 1000,
                            RequestMaxBatchSizeMB = 1,
                            RequestMaxRetryAttempts = 5,
                            RequestRetryIntervalSeconds = 1,
                            RequestTimeoutSeconds = 30,
                            StoredEventMaxAgeDays = 30
                        });
                });

            // This table holds a single bool per row besides its generated Guid key.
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

            // Interval is a TimeSpan and NextDisplayTime is a DateTime, and both are stored as
            // TEXT. NotificationType is stored as an integer.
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

            // This is the root of the notification hierarchy. Its string ID has no value
            // generation, so each notification needs its ID set before it is saved.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RawNotification", b =>
                {
                    b.Property<string>("ID")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // EF Core fills the required Discriminator column from the CLR type of each
                    // saved notification, and reads it back to decide which type to build on
                    // query.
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

                    // Each notification type in the hierarchy inherits this single string key.
                    b.HasKey("ID");

                    b.ToTable("Notifications", (string)null);

                    // The base type has a discriminator value of its own, RawNotification, so
                    // plain RawNotification rows can be stored and read back alongside the derived
                    // ones.
                    b.HasDiscriminator<string>("Discriminator").HasValue("RawNotification");

                    // Table-per-hierarchy puts every derived notification into the one
                    // Notifications table. Columns that belong only to other types stay NULL in a
                    // given row, which is why derived value-type columns are read only for rows
                    // whose discriminator matches.
                    b.UseTphMappingStrategy();
                });

            // Each row pairs an integer Type with an Enabled flag and a nullable string Value.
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

                    // Value is free TEXT. How it is parsed depends on the code that reads a row of
                    // a given Type.
                    b.Property<string>("Value")
                        .HasColumnType("TEXT")
                        .HasColumnName("Value");

                    b.HasKey("ID");

                    b.ToTable("OverridableSettings", (string)null);
                });

            // The window geometry fields are nullable REAL and the maximised flag is a nullable
            // INTEGER, so a row can exist with some or all window values absent.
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

            // In this snapshot, ValueGeneratedOnUpdateSometimes marks exactly the properties whose
            // column name is shared by more than one notification type: DetectionId, ObjectName,
            // ThreatName, ThreatId, RuleId and MessageId. Such a column is one physical column for
            // all of those types, so its name and type must stay the same across every type that
            // uses it.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // DetectionId is one TEXT column used by five notification types. Changing its
                    // type on one of them would change it for all.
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

                    // Rows of this type carry the discriminator value ArwThreatNotification.
                    b.HasDiscriminator().HasValue("ArwThreatNotification");
                });

            // Url, AppDisplayName, BlockedFileName, LayerText and ProtectionTechnique appear on no
            // other notification type, so they carry no shared-column marker. Url here is a
            // Notifications column, apart from the Url of the event properties stored in
            // AmplitudeEvents.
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

            // TimeRemaining is a TimeSpan stored as TEXT, and IsTrial is stored as INTEGER.
            // Neither column is used by any other notification type.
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

            // This type adds no columns. Only its discriminator value sets it apart from the base
            // row.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("MassUnquarantineCompletedNotification");
                });

            // MessageId is a uint stored as INTEGER. It is shared only with
            // RtpActionPromptedNotification, which maps the same column name with the same CLR
            // type.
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

                    // RuleId is an int column shared with the two Rtp notification types.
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

            // This is a marker type with no extra columns. Only the discriminator value identifies
            // it.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ProtectionDisabledNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ProtectionDisabledNotification");
                });

            // ObjectPath and QuarantineItemId belong to this type alone. DetectionId, ThreatId and
            // ThreatName are shared columns.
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

            // IsSnoozable is this type's only column of its own, and it is stored as INTEGER.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RebootNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("IsSnoozable")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsSnoozable");

                    b.HasDiscriminator().HasValue("RebootNotification");
                });

            // This type uses all five shared threat columns, but none of its own.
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

            // Apart from its discriminator it maps the same columns as
            // RtpActionPromptedNotification, except that it has DetectionId in place of MessageId.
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

            // This type adds no columns of its own.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanNewDownloadsNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ScanNewDownloadsNotification");
                });

            // Each of the three flags here is stored as INTEGER and belongs only to this
            // notification type.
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

            // This type adds no columns of its own.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanReminderNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ScanReminderNotification");
                });

            // This type adds no columns of its own.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SecurityAdvisorNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("SecurityAdvisorNotification");
                });

            // DisplayWhenUiVisible is a bool stored as INTEGER that only this type maps.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SupportToolNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("DisplayWhenUiVisible")
                        .HasColumnType("INTEGER")
                        .HasColumnName("DisplayWhenUiVisible");

                    b.HasDiscriminator().HasValue("SupportToolNotification");
                });

            // LifecycleNotificationType is held as a plain integer, and its meaning lies in the
            // entity class.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.TrialLifecycleNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("LifecycleNotificationType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("LifecycleNotificationType");

                    b.HasDiscriminator().HasValue("TrialLifecycleNotification");
                });

            // This type adds no columns of its own.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.UpdateNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("UpdateNotification");
                });

            // AutoConnectReason is an integer column that only this type uses.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnAutoConnectNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("AutoConnectReason")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AutoConnectReason");

                    b.HasDiscriminator().HasValue("VpnAutoConnectNotification");
                });

            // ConnectionState is an integer column that only this type uses.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnConnectionNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("ConnectionState")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ConnectionState");

                    b.HasDiscriminator().HasValue("VpnConnectionNotification");
                });

            // This type adds no columns of its own.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnReconnectFromPauseNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("VpnReconnectFromPauseNotification");
                });

            // Every property here except DetectionId is specific to this type. It maps the largest
            // set of columns of its own in the hierarchy.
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

                    // Direction and Disposition are bools stored as INTEGER. Their meaning is set
                    // by the entity class, not the schema.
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

                    // Port is a plain integer. The schema puts no range check on it.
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

            // This second block for the same entity name adds to the AmplitudeEvent configuration
            // started earlier instead of replacing it. It adds the two owned objects.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // EventProperties is stored in the AmplitudeEvents table through table
                    // splitting. Its columns take the EventProperties_ prefix by convention.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeEventProperties", "EventProperties", b1 =>
                        {
                            // AmplitudeEventID is a shadow key on the owned type. It always equals
                            // the owning event's ID, because the owned object shares the owner's
                            // row.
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

                            b1.Property<string>("Page")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "page");

                            b1.Property<string>("Reason")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "reason");

                            // ScanTrigger and ScanType use camelCase JSON names, while most other
                            // properties here use snake_case names. Each name is kept exactly as
                            // annotated.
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
                                .HasAnnotation("Relational:JsonPropertyName", "threats_found");

                            b1.Property<string>("ThreatsQuarantined")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "threats_quarantined");

                            b1.Property<string>("Type")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "type");

                            b1.Property<string>("Url")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "url");

                            b1.Property<string>("Variant")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "variant");

                            // The owned object's key is the same column as its foreign key to the
                            // owner, so each event has at most one EventProperties object.
                            b1.HasKey("AmplitudeEventID");

                            // Pointing the owned type at AmplitudeEvents is what makes it share
                            // the owner's row instead of getting a table of its own.
                            b1.ToTable("AmplitudeEvents");

                            // The link back to the owner uses the shadow AmplitudeEventID, so
                            // deleting an event removes its owned values along with the row.
                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");

                            // The annotation names the whole owned object event_properties,
                            // alongside the per-field names above.
                            b1.HasAnnotation("Relational:JsonPropertyName", "event_properties");
                        });

                    // UserProperties is also split into AmplitudeEvents. AdvisorScore and
                    // AdvisorStatus here become the UserProperties_AdvisorScore and
                    // UserProperties_AdvisorStatus columns that Up adds.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeUserProperties", "UserProperties", b1 =>
                        {
                            b1.Property<Guid>("AmplitudeEventID")
                                .HasColumnType("TEXT");

                            // AdvisorScore is modelled as a string and stored as TEXT. Its JSON
                            // name is the property name itself, not a snake_case form.
                            b1.Property<string>("AdvisorScore")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "AdvisorScore");

                            b1.Property<string>("AdvisorStatus")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "AdvisorStatus");

                            b1.Property<string>("AffiliateId")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "affiliate_id");

                            // AntiVirus carries the short JSON name AV.
                            b1.Property<string>("AntiVirus")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "AV");

                            b1.Property<string>("DeviceName")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "device_name");

                            b1.Property<string>("InstallationToken")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "installation_token");

                            b1.Property<string>("LicenseState")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "license_state");

                            // This is a non-nullable bool stored as INTEGER. Its JSON name holds
                            // spaces, a colon and a dot, and is kept exactly as written.
                            b1.Property<bool>("SettingsNotificationAdvisorEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: Notifications.Advisor");

                            // As with EventProperties, the shadow key doubles as the foreign key,
                            // which gives one UserProperties object per event.
                            b1.HasKey("AmplitudeEventID");

                            b1.ToTable("AmplitudeEvents");

                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");

                            // The annotation names the whole owned object user_properties.
                            b1.HasAnnotation("Relational:JsonPropertyName", "user_properties");
                        });

                    // A required navigation makes EF Core treat the owned object as always
                    // present, so an event whose EventProperties columns are all NULL still loads
                    // a non-null EventProperties object.
                    b.Navigation("EventProperties")
                        .IsRequired();

                    // The same rule applies to UserProperties. Rows saved before Up have NULL in
                    // both new columns, but they still load with a UserProperties object whose
                    // AdvisorScore and AdvisorStatus are null.
                    b.Navigation("UserProperties")
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
