/*
 * Changes the database schema one step forward and back. Up adds a nullable
 * LifecycleNotificationType column to the shared Notifications table and an
 * EventProperties_CtaName column to AmplitudeEvents. It also replaces the single seeded
 * TelemetrySettings row with one that has a new key and the same eight values. Down undoes these
 * steps in reverse order. BuildTargetModel describes the whole entity model as it stands once Up
 * has run, including the two new properties and the new seed row.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using PelvaZo.Data;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <summary>
    /// Ties the migration to AppDbContext. The Migration ID string, with its '+' sign, is what gets
    /// recorded as applied and what orders this migration among the others; the class name plays no
    /// part in that.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20230913083814_AddTrialLifecycleNotification+CtaNameEventProperty")]
    public class AddTrialLifecycleNotificationCtaNameEventProperty : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Removes the seed row whose key Down reinserts. The replacement inserted at the end
            // of Up has the same eight setting values under a new key, so only the ID changes.
            // Deleting first means the table never holds both seed rows at once while Up runs.
            migrationBuilder.DeleteData(
                table: "TelemetrySettings",
                keyColumn: "ID",
                keyValue: new Guid("ffba5c45-e0c4-4ce3-b0b4-aa17fe81946f"));

            // The column is nullable even though the model property is a non-nullable int. Every
            // notification subtype shares the Notifications table, and rows with another
            // Discriminator, such as RebootNotification, have no value here. Existing rows get
            // NULL when the column is added, so no default value is needed.
            migrationBuilder.AddColumn<int>(
                name: "LifecycleNotificationType",
                table: "Notifications",
                type: "INTEGER",
                nullable: true);

            // Holds the CtaName property of the owned EventProperties object. The name follows the
            // Navigation_Property pattern because the owned properties have no HasColumnName,
            // unlike the owner's own columns. Because the column is nullable, events stored before
            // this step read back with CtaName null.
            migrationBuilder.AddColumn<string>(
                name: "EventProperties_CtaName",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // Inserts the seed under the key that HasData gives further down, so after Up the
            // database row matches the model's seed. The values follow the column list in order:
            // BatchTimerIntervalMinutes 5, RequestMaxBatchCount 1000, RequestMaxBatchSizeMB 1,
            // RequestMaxRetryAttempts 5, RequestRetryIntervalSeconds 1, RequestTimeoutSeconds 30,
            // StoredEventMaxAgeDays 30.
            migrationBuilder.InsertData(
                table: "TelemetrySettings",
                columns: new[] { "ID", "BatchTimerIntervalMinutes", "RequestMaxBatchCount", "RequestMaxBatchSizeMB", "RequestMaxRetryAttempts", "RequestRetryIntervalSeconds", "RequestTimeoutSeconds", "StoredEventMaxAgeDays" },
                values: new object[] { new Guid("137ec137-b2ad-490f-b366-9eabbdaf1567"), 5, 1000, 1, 5, 1, 30, 30 });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down runs Up's steps in reverse. The seed row Up inserted is deleted first, so once
            // the earlier row is restored at the end, the table again holds only the row it had
            // before Up. Any edits made to the new row after Up are lost, because the restored row
            // carries the fixed values listed below.
            migrationBuilder.DeleteData(
                table: "TelemetrySettings",
                keyColumn: "ID",
                keyValue: new Guid("137ec137-b2ad-490f-b366-9eabbdaf1567"));

            // Discards any stored lifecycle type. Rows whose Discriminator is
            // TrialLifecycleNotification stay in the table but lose that value.
            migrationBuilder.DropColumn(
                name: "LifecycleNotificationType",
                table: "Notifications");

            // Discards the stored CtaName of every event. The rest of each AmplitudeEvents row,
            // including the other EventProperties_ columns, is kept.
            migrationBuilder.DropColumn(
                name: "EventProperties_CtaName",
                table: "AmplitudeEvents");

            // Restores the earlier seed key with the same eight values Up used. The only net
            // change Down makes to TelemetrySettings is therefore the ID.
            migrationBuilder.InsertData(
                table: "TelemetrySettings",
                columns: new[] { "ID", "BatchTimerIntervalMinutes", "RequestMaxBatchCount", "RequestMaxBatchSizeMB", "RequestMaxRetryAttempts", "RequestRetryIntervalSeconds", "RequestTimeoutSeconds", "StoredEventMaxAgeDays" },
                values: new object[] { new Guid("ffba5c45-e0c4-4ce3-b0b4-aa17fe81946f"), 5, 1000, 1, 5, 1, 30, 30 });
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.4");

            // Entities are named by their CLR type name as a string, so this method builds the
            // model without referring to the classes themselves and still compiles if those
            // classes are renamed or moved.
            modelBuilder.Entity("PelvaZo.Services.BrowserGuardDetectionCount", b =>
                {
                    // A long key marked ValueGeneratedOnAdd with INTEGER storage: the database
                    // assigns the value on insert, so new entities are added with the key left at
                    // 0.
                    b.Property<long>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // The four counters are uint in the model but are stored in INTEGER columns,
                    // as is the uint MessageId further down.
                    b.Property<uint>("AdsTrackers")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AdsTrackers");

                    b.Property<uint>("Malware")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Malware");

                    b.Property<uint>("Scams")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Scams");

                    // DateTime values are stored as TEXT, as are the TimeSpan properties elsewhere
                    // in this model.
                    b.Property<DateTime>("TimeStamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeStamp");

                    b.Property<uint>("UserBlocks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("UserBlocks");

                    b.HasKey("ID");

                    // The null second argument maps the entity to the table without naming a
                    // schema. Every top-level entity below passes null the same way.
                    b.ToTable("BrowserGuard", (string)null);
                });

            // Guid keys marked ValueGeneratedOnAdd, as here and in most entities below, are filled
            // in by EF when an entity is added with an empty Guid, so callers need not set them.
            modelBuilder.Entity("PelvaZo.Services.Dto.ControllerConfigurationState", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Initialized")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Initialized");

                    b.Property<bool>("IsLicensed")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsLicensed");

                    // Stored as a plain integer code. The model sets no range or allowed values
                    // for it.
                    b.Property<int>("Type")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Type");

                    b.HasKey("ID");

                    b.ToTable("ControllerConfigurationStates", (string)null);
                });

            // AmplitudeEvent spans a single table. Its own columns and the columns of its two
            // owned objects, EventProperties and UserProperties, all live in AmplitudeEvents, one
            // row per event.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // Each top-level property names its column explicitly. Renaming one of these
                    // CLR properties therefore does not rename its column, whereas renaming an
                    // owned property would change its prefixed column name.
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // The Relational:JsonPropertyName annotation pairs the property with a JSON
                    // name, here app_version. The column is still named AppVersion, so the
                    // annotation does not affect the table's shape. Timestamp is the only
                    // top-level property without such a name.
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

                    // The owned type is mapped into the same AmplitudeEvents table. Each property
                    // becomes a column named EventProperties_<Property>; for example, CtaName
                    // becomes EventProperties_CtaName, the column Up adds.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeEventProperties", "EventProperties", b1 =>
                        {
                            // A shadow key that shares the owner's ID column. It serves as both
                            // the owned object's primary key and its foreign key to the owner,
                            // through HasKey and WithOwner below.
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

                            // This property is new in this migration. Its JSON name is cta_name
                            // and it is stored in the EventProperties_CtaName column.
                            b1.Property<string>("CtaName")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "cta_name");

                            b1.Property<string>("Page")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "page");

                            b1.Property<string>("Reason")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "reason");

                            // ScanTrigger and ScanType use the camelCase JSON names scanTrigger
                            // and scanType, while every other event property uses snake_case. The
                            // names are taken as written, not derived from the property names.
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

                            // The owned object has no key of its own. It is identified by the ID
                            // of the event that contains it, so each event has at most one
                            // EventProperties.
                            b1.HasKey("AmplitudeEventID");

                            // The owned object is placed in the owner's table, which is why its
                            // properties appear as prefixed columns of AmplitudeEvents rather than
                            // in a table of their own.
                            b1.ToTable("AmplitudeEvents");

                            // This JSON name, event_properties, belongs to the navigation as a
                            // whole, separate from the per-property names above.
                            b1.HasAnnotation("Relational:JsonPropertyName", "event_properties");

                            // The foreign key runs back to AmplitudeEvent through the shared key.
                            // Because owner and owned data sit in one row, deleting an event
                            // removes its properties with it.
                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");
                        });

                    // A second owned object in the same row, built the same way; its columns take
                    // the UserProperties_ prefix.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeUserProperties", "UserProperties", b1 =>
                        {
                            b1.Property<Guid>("AmplitudeEventID")
                                .HasColumnType("TEXT");

                            b1.Property<string>("AffiliateId")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "affiliate_id");

                            // Within UserProperties, AntiVirus is the only property whose JSON
                            // name, AV, is not the snake_case form of its name. The others map as
                            // AffiliateId to affiliate_id, DeviceName to device_name, and so on.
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

                            // Shares the event's key just as EventProperties does, so both owned
                            // objects of an event are read from and written to the same row.
                            b1.HasKey("AmplitudeEventID");

                            b1.ToTable("AmplitudeEvents");

                            b1.HasAnnotation("Relational:JsonPropertyName", "user_properties");

                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");
                        });

                    // Both navigations are required, so every AmplitudeEvent loads with
                    // EventProperties and UserProperties objects present. This holds even when all
                    // of an object's columns are null; such an object then carries null members,
                    // such as CtaName on events stored before Up.
                    b.Navigation("EventProperties")
                        .IsRequired();

                    b.Navigation("UserProperties")
                        .IsRequired();
                });

            // The column names cover batching, request retries and timeouts, and the age limit for
            // stored events. The model sets no ranges on any of them, so zero or negative values
            // are not rejected here.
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

                    // HasData needs an explicit key even though ID is ValueGeneratedOnAdd. This
                    // key must equal the one Up inserts; if it differed, the next migration would
                    // add another delete-and-insert pair like the one in Up.
                    b.HasData(
                        new
                        {
                            ID = new Guid("137ec137-b2ad-490f-b366-9eabbdaf1567"),
                            BatchTimerIntervalMinutes = 5,
                            RequestMaxBatchCount = 1000,
                            RequestMaxBatchSizeMB = 1,
                            RequestMaxRetryAttempts = 5,
                            RequestRetryIntervalSeconds = 1,
                            RequestTimeoutSeconds = 30,
                            StoredEventMaxAgeDays = 30
                        });
                });

            // A table with a single boolean flag. Nothing in the model limits it to one row.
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

                    // Interval is a TimeSpan stored as TEXT and NextDisplayTime a DateTime stored
                    // as TEXT. Each row pairs these with a NotificationType code and an Enabled
                    // flag.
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

            // The base of a table-per-hierarchy mapping, set by UseTphMappingStrategy below.
            // RawNotification and every subtype share the Notifications table, and each subtype's
            // own columns are null in rows of other subtypes.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RawNotification", b =>
                {
                    // A string key with no value generation, so callers must set ID before saving.
                    // Two notifications with the same ID cannot both be stored, whatever their
                    // subtype.
                    b.Property<string>("ID")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // The required Discriminator holds the value from each HasValue call, for
                    // example TrialLifecycleNotification. EF reads it to pick which subtype to
                    // create when loading a row.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsRead")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsRead");

                    // NotificationType is a numeric code on the base type, separate from the
                    // Discriminator. The model does not tie the two together.
                    b.Property<int>("NotificationType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("NotificationType");

                    // RootTelemetry is a free-text column on the base type, so every subtype has
                    // one.
                    b.Property<string>("RootTelemetry")
                        .HasColumnType("TEXT")
                        .HasColumnName("RootTelemetry");

                    b.Property<DateTime>("TimeStamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeStamp");

                    b.HasKey("ID");

                    b.ToTable("Notifications", (string)null);

                    b.HasDiscriminator<string>("Discriminator").HasValue("RawNotification");

                    b.UseTphMappingStrategy();
                });

            // Rows pair a numeric Type with a text Value and an Enabled flag. There is no index,
            // so nothing here enforces one row per Type.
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

            // The window geometry properties are nullable doubles stored in REAL columns, so a
            // null value stays distinct from a position or size of 0. WindowMaximized is a
            // nullable flag.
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

            // From here on, each subtype adds columns to Notifications. The properties flagged
            // ValueGeneratedOnUpdateSometimes are exactly those whose column name another subtype
            // also uses: DetectionId is shared by five subtypes, ThreatName by five and ObjectName
            // by four.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // DetectionId here and in the other subtypes is one physical column, so a
                    // value written by any of them lands in the same place. The flag marks the
                    // column as shared rather than belonging to this subtype alone.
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

            // Mixes a shared column, DetectionId, with five that only this subtype uses. One of
            // these is Url, which therefore carries no shared-column flag; the Url in
            // AmplitudeEvents is in a different table.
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

            // IsTrial and TimeRemaining are used only by this subtype, and TimeRemaining is a
            // TimeSpan stored as TEXT.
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

            // Subtypes with no properties of their own, like this one, differ from RawNotification
            // only in their Discriminator value.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("MassUnquarantineCompletedNotification");
                });

            // Every property of this subtype maps to a shared column. MessageId is uint here and
            // in RtpActionPromptedNotification, and both use the same MessageId column.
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

                    // The RuleId column is shared by three subtypes: this one,
                    // RtpActionPromptedNotification and RtpThreatNotification.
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

            // Shares DetectionId, ThreatId and ThreatName with other subtypes. Only this subtype
            // uses ObjectPath and QuarantineItemId, which is why those two carry no shared-column
            // flag.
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

                    // ThreatId appears on three subtypes: this one, RtpActionPromptedNotification
                    // and RtpThreatNotification.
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

            // IsSnoozable is used only by this subtype. Rows of every other subtype leave the
            // column null.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RebootNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("IsSnoozable")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsSnoozable");

                    b.HasDiscriminator().HasValue("RebootNotification");
                });

            // All five properties map to columns that other subtypes also use, so this subtype
            // adds no column of its own.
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

            // Likewise, all five properties map to shared columns. DetectionId links it to
            // ArwThreatNotification and others, and RuleId and ThreatId link it to the two
            // action-prompted subtypes.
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

            // AutoClean, HasDetections and PupOrPumOnly are used only by this subtype.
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

            // DisplayWhenUiVisible is used only by this subtype.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SupportToolNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("DisplayWhenUiVisible")
                        .HasColumnType("INTEGER")
                        .HasColumnName("DisplayWhenUiVisible");

                    b.HasDiscriminator().HasValue("SupportToolNotification");
                });

            // The subtype that needs the column Up adds. Rows of this type can only round-trip
            // once both this property's column and the TrialLifecycleNotification discriminator
            // value below are in place.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.TrialLifecycleNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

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

            // AutoConnectReason here and ConnectionState in the next subtype are integer codes,
            // each used by one VPN subtype only.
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

            // Has the most columns of any notification subtype, ten in all. DetectionId is the
            // only one of them that another subtype shares.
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

                    // Direction and Disposition are stored as booleans, so each can hold only two
                    // states.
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

                    // Port and ThreatCategory are ints with no range set in the model.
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
#pragma warning restore 612, 618
        }
    }
}
