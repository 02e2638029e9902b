/*
 * Splits the single stored user license state into a premium value and a privacy value, and moves
 * the one seeded TelemetrySettings row to a new key. Up renames UserProperties_LicenseState in
 * AmplitudeEvents to UserProperties_LicenseStatePremium, so values already stored carry over, and
 * adds a nullable UserProperties_LicenseStatePrivacy column. Up also deletes and re-inserts the
 * seed row with identical setting values. Down undoes each step in mirror order. BuildTargetModel
 * describes the whole model as it stands after Up, and Entity Framework Core hands it to SQL
 * generation for these operations. The TelemetrySettings row that Up inserts equals the HasData
 * row declared in that model.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using PelvaZo.Services.Dto.Models;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <summary>
    /// Binds the migration to AppDbContext. Entity Framework Core sorts migrations by the id string
    /// in the Migration attribute and records that id in its history table once Up has run. An
    /// applied database whose recorded id differs would treat this migration as not yet run.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20231005092242_AddLicenseStateUserPropertiesForPremiumAndPrivacy")]
    public class AddLicenseStateUserPropertiesForPremiumAndPrivacy : Migration
    {
        /// <summary>
        /// Four steps run in order. The old seed row is removed, the two AmplitudeEvents column
        /// changes are made, and then the replacement seed row is inserted.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Removes the seed row stored under the earlier GUID. It holds the same column values
            // as the row inserted at the end of Up, so the two steps together only change the
            // row's ID.
            migrationBuilder.DeleteData(
                table: "TelemetrySettings",
                keyColumn: "ID",
                keyValue: new Guid("c0d6a053-e9a5-4d53-a136-4aee4f2d30ee"));

            // Renaming rather than dropping and re-adding keeps every stored value, so each
            // existing event's single license state becomes its premium license state. Both names
            // follow the owned-type column convention of navigation name, underscore, property
            // name.
            migrationBuilder.RenameColumn(
                name: "UserProperties_LicenseState",
                table: "AmplitudeEvents",
                newName: "UserProperties_LicenseStatePremium");

            // Nullable because rows already in AmplitudeEvents have no privacy license state.
            // After Up those rows hold null here until they are written again. The name matches
            // the LicenseStatePrivacy property of the UserProperties owned type in the target
            // model below.
            migrationBuilder.AddColumn<string>(
                name: "UserProperties_LicenseStatePrivacy",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // Inserts the replacement row under the new ID. Each value in the values array pairs
            // with the column at the same position, for example RequestMaxBatchCount gets 1000 and
            // StoredEventMaxAgeDays gets 30. These are the same values HasData declares in the
            // target model.
            migrationBuilder.InsertData(
                table: "TelemetrySettings",
                columns: new[] { "ID", "BatchTimerIntervalMinutes", "RequestMaxBatchCount", "RequestMaxBatchSizeMB", "RequestMaxRetryAttempts", "RequestRetryIntervalSeconds", "RequestTimeoutSeconds", "StoredEventMaxAgeDays" },
                values: new object[] { new Guid("dbc93a3e-551c-4887-8e00-24fb50d464b7"), 5, 1000, 1, 5, 1, 100, 30 });
        }

        /// <summary>
        /// Reverses Up step by step in the opposite order, so each step finds the schema that the
        /// matching Up step left behind.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Deletes the row that Up inserted, matching on its ID alone, before the earlier row
            // is put back as the last step.
            migrationBuilder.DeleteData(
                table: "TelemetrySettings",
                keyColumn: "ID",
                keyValue: new Guid("dbc93a3e-551c-4887-8e00-24fb50d464b7"));

            // Dropping the column discards every privacy license state recorded since Up ran.
            // There is no earlier column those values could move into.
            migrationBuilder.DropColumn(
                name: "UserProperties_LicenseStatePrivacy",
                table: "AmplitudeEvents");

            // Renaming back keeps the premium values, so after Down each event's single license
            // state holds what had been its premium license state.
            migrationBuilder.RenameColumn(
                name: "UserProperties_LicenseStatePremium",
                table: "AmplitudeEvents",
                newName: "UserProperties_LicenseState");

            // Restores the earlier seed row with the same setting values Up used, so only the ID
            // differs from the row just deleted.
            migrationBuilder.InsertData(
                table: "TelemetrySettings",
                columns: new[] { "ID", "BatchTimerIntervalMinutes", "RequestMaxBatchCount", "RequestMaxBatchSizeMB", "RequestMaxRetryAttempts", "RequestRetryIntervalSeconds", "RequestTimeoutSeconds", "StoredEventMaxAgeDays" },
                values: new object[] { new Guid("c0d6a053-e9a5-4d53-a136-4aee4f2d30ee"), 5, 1000, 1, 5, 1, 100, 30 });
        }

        /// <summary>
        /// Lists every entity after Up: its columns and column types, keys, owned types,
        /// inheritance and seed data. It is not applied to the database as schema. Entity Framework
        /// Core passes it to SQL generation when running Up, where seed operations such as
        /// InsertData take their column types from it. It is also the starting model when the
        /// migration after this one is reverted.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Warnings 612 and 618, about use of obsolete members, are switched off for this whole
            // method and restored after the last entity. The ProductVersion annotation is model
            // metadata and adds nothing to the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.4");

            // Each entity is named by its full type name as a string and each property by name and
            // type. The description therefore does not need the classes to still exist with these
            // members.
            modelBuilder.Entity("PelvaZo.Services.BrowserGuardDetectionCount", b =>
                {
                    // A long key marked ValueGeneratedOnAdd on an INTEGER column is filled in by
                    // the database on insert. New BrowserGuard rows are saved without choosing an
                    // ID and receive it back after saving.
                    b.Property<long>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Unsigned counts are kept in INTEGER columns, as are the other uint
                    // properties in this model, such as MessageId further down.
                    b.Property<uint>("AdsTrackers")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AdsTrackers");

                    b.Property<uint>("Malware")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Malware");

                    b.Property<uint>("Scams")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Scams");

                    // DateTime values are kept in TEXT columns here and throughout the model, as
                    // are the TimeSpan properties.
                    b.Property<DateTime>("TimeStamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeStamp");

                    b.Property<uint>("UserBlocks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("UserBlocks");

                    b.HasKey("ID");

                    // Passing (string)null as the schema keeps the table in the default schema.
                    // Every root entity table below uses the same form.
                    b.ToTable("BrowserGuard", (string)null);
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.ControllerConfigurationState", b =>
                {
                    // Guid keys marked ValueGeneratedOnAdd receive a new value from Entity
                    // Framework Core when an entity with an empty Guid is added, so callers need
                    // not set ID.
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

            // The event and its two owned parts, EventProperties and UserProperties, share the
            // AmplitudeEvents table. Each event is one row, and the owned properties become extra
            // columns of that row.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // Unlike the owned types' AmplitudeEventID, this key has an explicit column
                    // name. The owned types' keys map onto this same ID column.
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // The Relational:JsonPropertyName annotations record JSON names such as
                    // app_version. Column names come from HasColumnName, so a JSON name and its
                    // column name can differ.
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

                    // Timestamp carries no JSON name annotation, unlike the other scalar event
                    // properties above.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("Timestamp");

                    b.HasKey("ID");

                    b.ToTable("AmplitudeEvents", (string)null);

                    // EventProperties is an owned type without a table of its own; ToTable below
                    // points it at AmplitudeEvents. Each of its properties becomes a column
                    // prefixed with the navigation name, so Page is stored in
                    // EventProperties_Page.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeEventProperties", "EventProperties", b1 =>
                        {
                            // A shadow property that is both key and foreign key to the owning
                            // event. Holding the event's ID means there is at most one
                            // EventProperties per event.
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

                            b1.HasKey("AmplitudeEventID");

                            b1.ToTable("AmplitudeEvents");

                            // WithOwner ties AmplitudeEventID to the owning event's key. The owned
                            // values live in the owner's row and are removed along with it.
                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");

                            // Names the whole owned part event_properties for JSON. It does not
                            // change the EventProperties_ column prefix.
                            b1.HasAnnotation("Relational:JsonPropertyName", "event_properties");
                        });

                    // This is the owned type the migration alters. Its LicenseStatePremium and
                    // LicenseStatePrivacy properties map to the columns that Up renames and adds.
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

                            // The JSON name AV differs from the property name AntiVirus. The
                            // column still follows the property, UserProperties_AntiVirus.
                            b1.Property<string>("AntiVirus")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "AV");

                            b1.Property<string>("DeviceName")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "DeviceName");

                            b1.Property<string>("InstallationToken")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "InstallationToken");

                            // Maps to UserProperties_LicenseStatePremium, the column Up renamed
                            // from UserProperties_LicenseState, so it reads the values stored
                            // under the earlier name.
                            b1.Property<string>("LicenseStatePremium")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "LicenseStatePremium");

                            // Maps to UserProperties_LicenseStatePrivacy, the nullable column Up
                            // adds. Events saved before Up read null here.
                            b1.Property<string>("LicenseStatePrivacy")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "LicenseStatePrivacy");

                            // A non-nullable bool stored as INTEGER. Its JSON name contains a
                            // space, colon and dot; this is harmless because the name is only an
                            // annotation and never becomes a column name.
                            b1.Property<bool>("SettingsNotificationAdvisorEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: Notifications.Advisor");

                            b1.HasKey("AmplitudeEventID");

                            b1.ToTable("AmplitudeEvents");

                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");

                            b1.HasAnnotation("Relational:JsonPropertyName", "user_properties");
                        });

                    // Both owned navigations are required. Entity Framework Core therefore always
                    // materializes EventProperties and UserProperties for an event, even when all
                    // their columns are null.
                    b.Navigation("EventProperties")
                        .IsRequired();

                    b.Navigation("UserProperties")
                        .IsRequired();
                });

            // Settings that control telemetry batching, retries, timeouts and retention. HasData
            // declares a single row for this table.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.TelemetrySettings", b =>
                {
                    // The key column is named ID explicitly; that is the keyColumn the DeleteData
                    // calls in Up and Down match on.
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

                    // The seed row repeats exactly what Up inserts. Entity Framework Core
                    // identifies seed rows by key, so a changed ID is handled as a delete plus an
                    // insert, as seen in Up and Down, rather than as an update.
                    b.HasData(
                        new
                        {
                            ID = new Guid("dbc93a3e-551c-4887-8e00-24fb50d464b7"),
                            BatchTimerIntervalMinutes = 5,
                            RequestMaxBatchCount = 1000,
                            RequestMaxBatchSizeMB = 1,
                            RequestMaxRetryAttempts = 5,
                            RequestRetryIntervalSeconds = 1,
                            RequestTimeoutSeconds = 100,
                            StoredEventMaxAgeDays = 30
                        });
                });

            // Holds a single flag per row, AreNotificationsViewed, under a Guid key filled in on
            // add.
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

                    // Interval is a TimeSpan and NextDisplayTime a DateTime, both stored as TEXT.
                    // NotificationType is kept as a plain INTEGER.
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

            // Root of a table-per-hierarchy mapping. Every notification type below is stored in
            // the one Notifications table, and the Discriminator column records which type each
            // row holds.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RawNotification", b =>
                {
                    // A string key without ValueGeneratedOnAdd, so each notification must be given
                    // its ID before it is saved; nothing fills it in.
                    b.Property<string>("ID")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Required, and set by Entity Framework Core from the HasValue name of the
                    // saved type. For example, an ArwThreatNotification row stores
                    // ArwThreatNotification.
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

                    // Rows of the base type itself carry the discriminator value RawNotification.
                    b.HasDiscriminator<string>("Discriminator").HasValue("RawNotification");

                    // Keeps the hierarchy in a single table, so the subtypes below add columns to
                    // Notifications instead of getting tables of their own.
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

                    // Under #nullable disable, string properties without IsRequired, like Value,
                    // map to columns that accept null.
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

                    // Window position and size are nullable doubles in REAL columns, and
                    // WindowMaximized is a nullable bool, so a row can hold no saved geometry at
                    // all.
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

            // Each subtype names RawNotification as its base and declares only its own properties.
            // A property declared by several subtypes under the same column name, such as
            // DetectionId, is one shared column in Notifications.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // ValueGeneratedOnUpdateSometimes marks properties whose column is shared with
                    // a sibling subtype. DetectionId, ObjectName and ThreatName each appear on
                    // more than one notification type.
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

                    // Url, LayerText and the other properties here without
                    // ValueGeneratedOnUpdateSometimes belong to this subtype alone, so no other
                    // type writes those columns.
                    b.Property<string>("Url")
                        .HasColumnType("TEXT")
                        .HasColumnName("Url");

                    b.HasDiscriminator().HasValue("ExploitBlockedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.LicenseExpiredNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // Columns for subtype properties such as IsTrial and TimeRemaining hold null
                    // in rows of every other notification type, since a row fills only its own
                    // type's columns.
                    b.Property<bool>("IsTrial")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsTrial");

                    b.Property<TimeSpan>("TimeRemaining")
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeRemaining");

                    b.HasDiscriminator().HasValue("LicenseExpiredNotification");
                });

            // A subtype with no properties adds no column. Only its discriminator value,
            // MassUnquarantineCompletedNotification, sets its rows apart.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("MassUnquarantineCompletedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MwacActionPromptedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // MessageId is declared by this type and by RtpActionPromptedNotification, so
                    // both read and write one MessageId column.
                    b.Property<uint>("MessageId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("INTEGER")
                        .HasColumnName("MessageId");

                    b.Property<string>("ObjectName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ObjectName");

                    // RuleId is declared by three subtypes: this one,
                    // RtpActionPromptedNotification and RtpThreatNotification. All three use the
                    // same RuleId column.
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

                    // ThreatId is shared by three subtypes: this one,
                    // RtpActionPromptedNotification and RtpThreatNotification.
                    b.Property<int>("ThreatId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("INTEGER")
                        .HasColumnName("ThreatId");

                    // ThreatName is the most widely shared column. It is declared here and by
                    // ArwThreatNotification, MwacActionPromptedNotification,
                    // RtpActionPromptedNotification and RtpThreatNotification, five types in all.
                    b.Property<string>("ThreatName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ThreatName");

                    b.HasDiscriminator().HasValue("QuarantineItemAddedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RebootNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // IsSnoozable is the only column RebootNotification adds, and it is null in
                    // rows of other types.
                    b.Property<bool>("IsSnoozable")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsSnoozable");

                    b.HasDiscriminator().HasValue("RebootNotification");
                });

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

                    // RtpActionPromptedNotification shares every one of its five properties with
                    // other subtypes, so it adds no column of its own to Notifications.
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

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpThreatNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("DetectionId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("DetectionId");

                    // ObjectName is declared by four subtypes: ArwThreatNotification,
                    // MwacActionPromptedNotification, RtpActionPromptedNotification and this one.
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

            // ScanNewDownloadsNotification, ScanReminderNotification, SecurityAdvisorNotification,
            // UpdateNotification and the other subtypes without properties differ only by
            // discriminator value.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanNewDownloadsNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ScanNewDownloadsNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // AutoClean, HasDetections and PupOrPumOnly are three bool columns used only
                    // by ScanNotification rows.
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

                    b.Property<bool>("DisplayWhenUiVisible")
                        .HasColumnType("INTEGER")
                        .HasColumnName("DisplayWhenUiVisible");

                    b.HasDiscriminator().HasValue("SupportToolNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.TrialLifecycleNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // LifecycleNotificationType is stored as a plain INTEGER, like
                    // AutoConnectReason and ConnectionState in the VPN notification types below.
                    b.Property<int>("LifecycleNotificationType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("LifecycleNotificationType");

                    b.HasDiscriminator().HasValue("TrialLifecycleNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.UpdateNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("UpdateNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnAutoConnectNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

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

            // The largest subtype, adding ten properties. Of these, only DetectionId is shared
            // with other types; the other nine columns are written by this type alone.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WebsiteBlockedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("BlockListName")
                        .HasColumnType("TEXT")
                        .HasColumnName("BlockListName");

                    // DetectionId is declared by five subtypes: ArwThreatNotification,
                    // ExploitBlockedNotification, QuarantineItemAddedNotification,
                    // RtpThreatNotification and this one. All five map it to one column.
                    b.Property<string>("DetectionId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("DetectionId");

                    // Direction and Disposition are bools stored as INTEGER, so each can record
                    // only two states.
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

                    // Port is an int in an INTEGER column, null for rows of other notification
                    // types.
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

                    // The last discriminator value in the hierarchy. Any further subtype needs its
                    // own entry with a distinct value, or its rows could not be told apart from
                    // these.
                    b.HasDiscriminator().HasValue("WebsiteBlockedNotification");
                });
#pragma warning restore 612, 618
        }
    }
}
