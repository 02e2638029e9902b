/*
 * Adds two SQLite tables to the AppDbContext database and records the full entity model as it
 * stands after that change. AmplitudeEvents holds one row per event, with the event and user
 * property groups spread into prefixed columns of the same row. TelemetrySettings holds batching,
 * retry, timeout and retention numbers and is seeded with one row. Up creates both tables and
 * inserts the row, and Down drops both, which also discards every stored event. BuildTargetModel
 * describes every entity, including tables this step leaves alone, and EF compares it with the
 * live model to work out the next schema change. The seed values in Up and in the model's HasData
 * must stay identical, or that comparison reports a data change.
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
    [Migration("20230620135057_AddAmplitudeEventsAndTelemetrySettings")]
    public class AddAmplitudeEventsAndTelemetrySettings : Migration
    {
        /// <inheritdoc />
        protected override void Up( MigrationBuilder migrationBuilder )
        {
            // The owned EventProperties and UserProperties groups share this table with their
            // owner, so each of their members becomes a column named after its navigation and
            // member, such as EventProperties_Audience. They get no key column of their own,
            // because their key is the owner's ID. Every string column accepts null, so an event
            // can be stored with any property missing, while ID and Timestamp must always be
            // present.
            migrationBuilder.CreateTable(
                name: "AmplitudeEvents",
                columns: table => new
                {
                    ID = table.Column<Guid>( type: "TEXT", nullable: false ),
                    Timestamp = table.Column<DateTime>( type: "TEXT", nullable: false ),
                    EventType = table.Column<string>( type: "TEXT", nullable: true ),
                    Language = table.Column<string>( type: "TEXT", nullable: true ),
                    DeviceId = table.Column<string>( type: "TEXT", nullable: true ),
                    Platform = table.Column<string>( type: "TEXT", nullable: true ),
                    AppVersion = table.Column<string>( type: "TEXT", nullable: true ),
                    OSVersion = table.Column<string>( type: "TEXT", nullable: true ),
                    EventProperties_Audience = table.Column<string>( type: "TEXT", nullable: true ),
                    EventProperties_Campaign = table.Column<string>( type: "TEXT", nullable: true ),
                    EventProperties_Category = table.Column<string>( type: "TEXT", nullable: true ),
                    EventProperties_Content = table.Column<string>( type: "TEXT", nullable: true ),
                    EventProperties_Source = table.Column<string>( type: "TEXT", nullable: true ),
                    EventProperties_Type = table.Column<string>( type: "TEXT", nullable: true ),
                    EventProperties_Variant = table.Column<string>( type: "TEXT", nullable: true ),
                    UserProperties_AffiliateId = table.Column<string>( type: "TEXT", nullable: true ),
                    UserProperties_AntiVirus = table.Column<string>( type: "TEXT", nullable: true ),
                    UserProperties_DeviceName = table.Column<string>( type: "TEXT", nullable: true ),
                    UserProperties_InstallationToken = table.Column<string>( type: "TEXT", nullable: true ),
                    UserProperties_LicenseState = table.Column<string>( type: "TEXT", nullable: true )
                },
                constraints: table =>
                {
                    // ID is a Guid held as TEXT. It is the only key, and both owned groups reuse
                    // it as their own key and foreign key.
                    table.PrimaryKey( "PK_AmplitudeEvents", x => x.ID );
                } );

            // Every setting is a non-null INTEGER, so an inserted row must supply all seven
            // values. The unit of each value is part of its column name: minutes, MB, seconds or
            // days.
            migrationBuilder.CreateTable(
                name: "TelemetrySettings",
                columns: table => new
                {
                    ID = table.Column<Guid>( type: "TEXT", nullable: false ),
                    BatchTimerIntervalMinutes = table.Column<int>( type: "INTEGER", nullable: false ),
                    RequestMaxBatchCount = table.Column<int>( type: "INTEGER", nullable: false ),
                    RequestMaxBatchSizeMB = table.Column<int>( type: "INTEGER", nullable: false ),
                    RequestMaxRetryAttempts = table.Column<int>( type: "INTEGER", nullable: false ),
                    RequestRetryIntervalSeconds = table.Column<int>( type: "INTEGER", nullable: false ),
                    RequestTimeoutSeconds = table.Column<int>( type: "INTEGER", nullable: false ),
                    StoredEventMaxAgeDays = table.Column<int>( type: "INTEGER", nullable: false )
                },
                constraints: table =>
                {
                    // The key is a Guid in TEXT form. The seeded row below supplies a fixed value
                    // instead of a generated one.
                    table.PrimaryKey( "PK_TelemetrySettings", x => x.ID );
                } );

            // Seeds exactly one settings row, with columns and values paired by position. The
            // values are 5 for BatchTimerIntervalMinutes, 2000 for RequestMaxBatchCount, 19 for
            // RequestMaxBatchSizeMB, 5 for RequestMaxRetryAttempts, 1 for
            // RequestRetryIntervalSeconds, and 30 each for RequestTimeoutSeconds and
            // StoredEventMaxAgeDays. Adding a column to the list without a value at the same index
            // shifts every later value. The fixed ID and numbers must match the HasData block in
            // BuildTargetModel.
            migrationBuilder.InsertData(
                table: "TelemetrySettings",
                columns: [ "ID", "BatchTimerIntervalMinutes", "RequestMaxBatchCount", "RequestMaxBatchSizeMB", "RequestMaxRetryAttempts", "RequestRetryIntervalSeconds", "RequestTimeoutSeconds", "StoredEventMaxAgeDays" ],
                values: [ new Guid( "ceaea4bc-ce6f-43dc-b105-2352c902e73f" ), 5, 2000, 19, 5, 1, 30, 30 ] );
        }

        /// <inheritdoc />
        protected override void Down( MigrationBuilder migrationBuilder )
        {
            // Dropping AmplitudeEvents deletes every stored event, and nothing is copied out
            // first.
            migrationBuilder.DropTable(
                name: "AmplitudeEvents" );

            // The two tables have no foreign key between them, so the order of these drops does
            // not matter. The seeded settings row is removed with its table and is inserted again
            // if Up runs again.
            migrationBuilder.DropTable(
                name: "TelemetrySettings" );
        }

        /// <inheritdoc />
        protected override void BuildTargetModel( ModelBuilder modelBuilder )
        {
            // The annotation records the EF Core version the model was built with. The rest of the
            // method is the complete model after this step. EF reads it when comparing against the
            // live model to build the next migration, so editing it by hand changes what that
            // comparison finds.
            modelBuilder
                .HasAnnotation( "ProductVersion", "7.0.4" );

            // Entities are named by string, not by CLR type, so this model does not depend on the
            // classes themselves. Each entry lists only what is stored: property type, column type
            // and column name.
            modelBuilder.Entity( "PelvaZo.Services.BrowserGuardDetectionCount", b =>
                {
                    // A long key with ValueGeneratedOnAdd on an INTEGER column lets SQLite assign
                    // the value on insert. A new row leaves ID at 0, and after saving it holds the
                    // number the database assigned.
                    b.Property<long>( "ID" )
                        .ValueGeneratedOnAdd()
                        .HasColumnType( "INTEGER" );

                    // The uint counters AdsTrackers, Malware, Scams and UserBlocks are all held in
                    // SQLite INTEGER columns.
                    b.Property<uint>( "AdsTrackers" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "AdsTrackers" );

                    b.Property<uint>( "Malware" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "Malware" );

                    b.Property<uint>( "Scams" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "Scams" );

                    // DateTime goes to a TEXT column, as do all Guid, DateTime and TimeSpan
                    // properties in this model.
                    b.Property<DateTime>( "TimeStamp" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "TimeStamp" );

                    b.Property<uint>( "UserBlocks" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "UserBlocks" );

                    b.HasKey( "ID" );

                    // The table name is set explicitly and differs from the class name, so raw SQL
                    // against it must use BrowserGuard.
                    b.ToTable( "BrowserGuard" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.ControllerConfigurationState", b =>
                {
                    // A Guid key with ValueGeneratedOnAdd gets a new Guid from EF when the entity
                    // is added with the key left empty. The value is made before the insert, not
                    // by the database.
                    b.Property<Guid>( "ID" )
                        .ValueGeneratedOnAdd()
                        .HasColumnType( "TEXT" );

                    // A bool is held in an INTEGER column as 0 or 1.
                    b.Property<bool>( "Initialized" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "Initialized" );

                    b.Property<bool>( "IsLicensed" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "IsLicensed" );

                    // Type is stored as a plain INTEGER, so what each number means rests entirely
                    // on code outside the database.
                    b.Property<int>( "Type" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "Type" );

                    b.HasKey( "ID" );

                    b.ToTable( "ControllerConfigurationStates" );
                } );

            // These are the event's scalar columns. Its two owned property groups are configured
            // in a second block for the same entity further down, and the two blocks together form
            // the single AmplitudeEvent mapping.
            modelBuilder.Entity( "PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    b.Property<Guid>( "ID" )
                        .ValueGeneratedOnAdd()
                        .HasColumnType( "TEXT" );

                    // The Relational:JsonPropertyName annotations carry snake_case names alongside
                    // the column names. The columns created in Up use the property names, such as
                    // AppVersion, not these JSON names.
                    b.Property<string>( "AppVersion" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "AppVersion" )
                        .HasAnnotation( "Relational:JsonPropertyName", "app_version" );

                    b.Property<string>( "DeviceId" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "DeviceId" )
                        .HasAnnotation( "Relational:JsonPropertyName", "device_id" );

                    b.Property<string>( "EventType" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "EventType" )
                        .HasAnnotation( "Relational:JsonPropertyName", "event_type" );

                    b.Property<string>( "Language" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "Language" )
                        .HasAnnotation( "Relational:JsonPropertyName", "language" );

                    b.Property<string>( "OSVersion" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "OSVersion" )
                        .HasAnnotation( "Relational:JsonPropertyName", "os_version" );

                    b.Property<string>( "Platform" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "Platform" )
                        .HasAnnotation( "Relational:JsonPropertyName", "platform" );

                    // Timestamp is the only scalar here without a JSON name annotation, and it
                    // maps to the non-null Timestamp column.
                    b.Property<DateTime>( "Timestamp" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "Timestamp" );

                    b.HasKey( "ID" );

                    // The owner and both owned groups map to AmplitudeEvents, so one row holds an
                    // event together with all its properties.
                    b.ToTable( "AmplitudeEvents" );
                } );

            // This is the model form of the settings table. Its ID column name is set explicitly,
            // unlike the other Guid keys in this model.
            modelBuilder.Entity( "PelvaZo.Services.Dto.Models.TelemetrySettings", b =>
                {
                    // ValueGeneratedOnAdd only applies to rows the app adds. The seeded row keeps
                    // its fixed ID, because HasData needs an explicit key value.
                    b.Property<Guid>( "ID" )
                        .ValueGeneratedOnAdd()
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "ID" );

                    b.Property<int>( "BatchTimerIntervalMinutes" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "BatchTimerIntervalMinutes" );

                    b.Property<int>( "RequestMaxBatchCount" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "RequestMaxBatchCount" );

                    b.Property<int>( "RequestMaxBatchSizeMB" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "RequestMaxBatchSizeMB" );

                    b.Property<int>( "RequestMaxRetryAttempts" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "RequestMaxRetryAttempts" );

                    b.Property<int>( "RequestRetryIntervalSeconds" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "RequestRetryIntervalSeconds" );

                    b.Property<int>( "RequestTimeoutSeconds" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "RequestTimeoutSeconds" );

                    b.Property<int>( "StoredEventMaxAgeDays" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "StoredEventMaxAgeDays" );

                    b.HasKey( "ID" );

                    b.ToTable( "TelemetrySettings" );

                    // HasData makes this row part of the model itself. Changing a value here
                    // without a matching data step in a migration makes the next model comparison
                    // emit an update for the row. Values here are matched by property name, not
                    // position; for example RequestTimeoutSeconds = 30 must equal the value at the
                    // RequestTimeoutSeconds index in Up.
                    b.HasData(
                        new
                        {
                            ID = new Guid( "ceaea4bc-ce6f-43dc-b105-2352c902e73f" ),
                            BatchTimerIntervalMinutes = 5,
                            RequestMaxBatchCount = 2000,
                            RequestMaxBatchSizeMB = 19,
                            RequestMaxRetryAttempts = 5,
                            RequestRetryIntervalSeconds = 1,
                            RequestTimeoutSeconds = 30,
                            StoredEventMaxAgeDays = 30
                        } );
                } );

            // This is a single-flag table, with the bool stored as INTEGER.
            modelBuilder.Entity( "PelvaZo.Services.Dto.NotificationCenterData", b =>
                {
                    b.Property<Guid>( "ID" )
                        .ValueGeneratedOnAdd()
                        .HasColumnType( "TEXT" );

                    b.Property<bool>( "AreNotificationsViewed" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "AreNotificationsViewed" );

                    b.HasKey( "ID" );

                    b.ToTable( "NotificationCenterData" );
                } );

            // This is the base of the notification hierarchy. Its key is a string with no value
            // generation, so every notification must be given an ID before saving. Two
            // notifications with the same ID collide on the primary key.
            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.RawNotification", b =>
                {
                    b.Property<string>( "ID" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "ID" );

                    // Discriminator is required and holds the string set by each HasValue call
                    // below. EF reads it to decide which subtype to build for each row.
                    b.Property<string>( "Discriminator" )
                        .IsRequired()
                        .HasColumnType( "TEXT" );

                    b.Property<bool>( "IsRead" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "IsRead" );

                    b.Property<int>( "NotificationType" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "NotificationType" );

                    // RootTelemetry is free TEXT present on every notification row, whatever the
                    // subtype.
                    b.Property<string>( "RootTelemetry" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "RootTelemetry" );

                    b.Property<DateTime>( "TimeStamp" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "TimeStamp" );

                    b.HasKey( "ID" );

                    b.ToTable( "Notifications" );

                    // RawNotification itself has the discriminator value RawNotification, so
                    // base-class rows can be stored next to subtype rows.
                    b.HasDiscriminator<string>( "Discriminator" ).HasValue( "RawNotification" );

                    // With table-per-hierarchy mapping, every subtype below shares the
                    // Notifications table. Each subtype's own columns stay empty in rows of other
                    // subtypes, so they must accept null even for int and bool properties.
                    b.UseTphMappingStrategy();
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.OverridableSettings", b =>
                {
                    b.Property<Guid>( "ID" )
                        .ValueGeneratedOnAdd()
                        .HasColumnType( "TEXT" );

                    b.Property<bool>( "Enabled" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "Enabled" );

                    b.Property<int>( "Type" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "Type" );

                    // Value is a single TEXT column whatever Type holds, so every override value
                    // is stored as a string.
                    b.Property<string>( "Value" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "Value" );

                    b.HasKey( "ID" );

                    b.ToTable( "OverridableSettings" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.UiSettings", b =>
                {
                    b.Property<Guid>( "ID" )
                        .ValueGeneratedOnAdd()
                        .HasColumnType( "TEXT" );

                    b.Property<string>( "DeviceName" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "DeviceName" );

                    // Window position and size are nullable REAL columns and WindowMaximized is a
                    // nullable INTEGER. A row can therefore exist before any window geometry has
                    // been saved, and null there means no value, not zero.
                    b.Property<double?>( "WindowHeight" )
                        .HasColumnType( "REAL" )
                        .HasColumnName( "WindowHeight" );

                    b.Property<double?>( "WindowLeft" )
                        .HasColumnType( "REAL" )
                        .HasColumnName( "WindowLeft" );

                    b.Property<bool?>( "WindowMaximized" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "WindowMaximized" );

                    b.Property<double?>( "WindowTop" )
                        .HasColumnType( "REAL" )
                        .HasColumnName( "WindowTop" );

                    b.Property<double?>( "WindowWidth" )
                        .HasColumnType( "REAL" )
                        .HasColumnName( "WindowWidth" );

                    b.HasKey( "ID" );

                    b.ToTable( "UiSettings" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
                {
                    // HasBaseType places this subtype in the Notifications table, adding its
                    // columns to those of RawNotification.
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    // ValueGeneratedOnUpdateSometimes appears on properties that several subtypes
                    // map to the same column, such as DetectionId, ObjectName and ThreatName. A
                    // property declared by one subtype alone, such as AppDisplayName, lacks it.
                    // The marker shows the column is written by more than one subtype.
                    b.Property<string>( "DetectionId" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "DetectionId" );

                    b.Property<string>( "ObjectName" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "ObjectName" );

                    b.Property<string>( "ThreatName" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "ThreatName" );

                    // Rows of this subtype carry ArwThreatNotification in Discriminator. The
                    // stored string, not the CLR type, is what links existing rows back to this
                    // class.
                    b.HasDiscriminator().HasValue( "ArwThreatNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.ExploitBlockedNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    b.Property<string>( "AppDisplayName" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "AppDisplayName" );

                    b.Property<string>( "BlockedFileName" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "BlockedFileName" );

                    // DetectionId here shares one column with ArwThreatNotification and the other
                    // subtypes that declare it, which is why it carries the same marker.
                    b.Property<string>( "DetectionId" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "DetectionId" );

                    b.Property<string>( "LayerText" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "LayerText" );

                    b.Property<string>( "ProtectionTechnique" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "ProtectionTechnique" );

                    b.Property<string>( "Url" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "Url" );

                    b.HasDiscriminator().HasValue( "ExploitBlockedNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.LicenseExpiredNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    b.Property<bool>( "IsTrial" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "IsTrial" );

                    // TimeRemaining is a TimeSpan held as TEXT, while IsTrial is held as an
                    // INTEGER.
                    b.Property<TimeSpan>( "TimeRemaining" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "TimeRemaining" );

                    b.HasDiscriminator().HasValue( "LicenseExpiredNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    // A subtype with no properties of its own, like this one, adds only a
                    // discriminator value and no columns.
                    b.HasDiscriminator().HasValue( "MassUnquarantineCompletedNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.MwacActionPromptedNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    // MessageId is a uint that shares its column with
                    // RtpActionPromptedNotification. RuleId is shared the same way with the two
                    // Rtp subtypes.
                    b.Property<uint>( "MessageId" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "MessageId" );

                    b.Property<string>( "ObjectName" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "ObjectName" );

                    b.Property<int>( "RuleId" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "RuleId" );

                    b.Property<string>( "ThreatName" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "ThreatName" );

                    b.HasDiscriminator().HasValue( "MwacActionPromptedNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.ProtectionDisabledNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    b.HasDiscriminator().HasValue( "ProtectionDisabledNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.QuarantineItemAddedNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    b.Property<string>( "DetectionId" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "DetectionId" );

                    b.Property<string>( "ObjectPath" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "ObjectPath" );

                    b.Property<string>( "QuarantineItemId" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "QuarantineItemId" );

                    // ThreatId is an int column shared by this subtype and the two Rtp subtypes. A
                    // QuarantineItemAdded row leaves RuleId and MessageId empty.
                    b.Property<int>( "ThreatId" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "ThreatId" );

                    b.Property<string>( "ThreatName" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "ThreatName" );

                    b.HasDiscriminator().HasValue( "QuarantineItemAddedNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.RebootNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    b.Property<bool>( "IsSnoozable" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "IsSnoozable" );

                    b.HasDiscriminator().HasValue( "RebootNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.RtpActionPromptedNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    b.Property<uint>( "MessageId" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "MessageId" );

                    b.Property<string>( "ObjectName" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "ObjectName" );

                    b.Property<int>( "RuleId" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "RuleId" );

                    b.Property<int>( "ThreatId" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "ThreatId" );

                    b.Property<string>( "ThreatName" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "ThreatName" );

                    b.HasDiscriminator().HasValue( "RtpActionPromptedNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.RtpThreatNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    b.Property<string>( "DetectionId" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "DetectionId" );

                    b.Property<string>( "ObjectName" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "ObjectName" );

                    b.Property<int>( "RuleId" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "RuleId" );

                    b.Property<int>( "ThreatId" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "ThreatId" );

                    b.Property<string>( "ThreatName" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "ThreatName" );

                    b.HasDiscriminator().HasValue( "RtpThreatNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.ScanNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    // AutoClean, HasDetections and PupOrPumOnly are three independent bools, each
                    // held as 0 or 1 in its own column.
                    b.Property<bool>( "AutoClean" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "AutoClean" );

                    b.Property<bool>( "HasDetections" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "HasDetections" );

                    b.Property<bool>( "PupOrPumOnly" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "PupOrPumOnly" );

                    b.HasDiscriminator().HasValue( "ScanNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.ScanReminderNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    b.HasDiscriminator().HasValue( "ScanReminderNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.SecurityAdvisorNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    b.HasDiscriminator().HasValue( "SecurityAdvisorNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.SupportToolNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    b.Property<bool>( "DisplayWhenUiVisible" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "DisplayWhenUiVisible" );

                    b.HasDiscriminator().HasValue( "SupportToolNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.UpdateNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    b.HasDiscriminator().HasValue( "UpdateNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.VpnAutoConnectNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    // AutoConnectReason is stored as a plain number whose meaning is defined in
                    // code.
                    b.Property<int>( "AutoConnectReason" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "AutoConnectReason" );

                    b.HasDiscriminator().HasValue( "VpnAutoConnectNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.VpnConnectionNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    // ConnectionState, like AutoConnectReason, is a bare INTEGER with no
                    // constraint on its range.
                    b.Property<int>( "ConnectionState" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "ConnectionState" );

                    b.HasDiscriminator().HasValue( "VpnConnectionNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.VpnReconnectFromPauseNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    b.HasDiscriminator().HasValue( "VpnReconnectFromPauseNotification" );
                } );

            modelBuilder.Entity( "PelvaZo.Services.Dto.Notifications.WebsiteBlockedNotification", b =>
                {
                    b.HasBaseType( "PelvaZo.Services.Dto.Notifications.RawNotification" );

                    b.Property<string>( "BlockListName" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "BlockListName" );

                    b.Property<string>( "DetectionId" )
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "DetectionId" );

                    // Direction and Disposition are bools, so each one is stored as 0 or 1 and can
                    // hold only two states.
                    b.Property<bool>( "Direction" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "Direction" );

                    b.Property<bool>( "Disposition" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "Disposition" );

                    b.Property<string>( "Domain" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "Domain" );

                    b.Property<string>( "IpAddress" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "IpAddress" );

                    // Port is an int stored as INTEGER, while IpAddress and Domain are plain TEXT
                    // with no format constraint.
                    b.Property<int>( "Port" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "Port" );

                    b.Property<string>( "ProcessPath" )
                        .HasColumnType( "TEXT" )
                        .HasColumnName( "ProcessPath" );

                    b.Property<bool>( "ReportOnly" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "ReportOnly" );

                    // ThreatCategory is a number whose meaning lives in code, not in the database.
                    b.Property<int>( "ThreatCategory" )
                        .HasColumnType( "INTEGER" )
                        .HasColumnName( "ThreatCategory" );

                    b.HasDiscriminator().HasValue( "WebsiteBlockedNotification" );
                } );

            // This second block for AmplitudeEvent adds the two owned property groups to the
            // entity configured above.
            modelBuilder.Entity( "PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // OwnsOne makes EventProperties part of each AmplitudeEvent, with no identity
                    // of its own. ToTable with the owner's table name keeps its members in the
                    // owner's row, which gives the EventProperties_ prefixed columns created in
                    // Up.
                    b.OwnsOne( "PelvaZo.Services.Dto.Models.AmplitudeEventProperties", "EventProperties", b1 =>
                        {
                            // AmplitudeEventID is a shadow key with no column of its own in Up. It
                            // maps onto the owner's ID and acts as both key and foreign key, so
                            // each event has at most one EventProperties.
                            b1.Property<Guid>( "AmplitudeEventID" )
                                .HasColumnType( "TEXT" );

                            b1.Property<string>( "Audience" )
                                .HasColumnType( "TEXT" )
                                .HasAnnotation( "Relational:JsonPropertyName", "audience" );

                            b1.Property<string>( "Campaign" )
                                .HasColumnType( "TEXT" )
                                .HasAnnotation( "Relational:JsonPropertyName", "campaign" );

                            b1.Property<string>( "Category" )
                                .HasColumnType( "TEXT" )
                                .HasAnnotation( "Relational:JsonPropertyName", "category" );

                            b1.Property<string>( "Content" )
                                .HasColumnType( "TEXT" )
                                .HasAnnotation( "Relational:JsonPropertyName", "content" );

                            b1.Property<string>( "Source" )
                                .HasColumnType( "TEXT" )
                                .HasAnnotation( "Relational:JsonPropertyName", "source" );

                            b1.Property<string>( "Type" )
                                .HasColumnType( "TEXT" )
                                .HasAnnotation( "Relational:JsonPropertyName", "type" );

                            b1.Property<string>( "Variant" )
                                .HasColumnType( "TEXT" )
                                .HasAnnotation( "Relational:JsonPropertyName", "variant" );

                            b1.HasKey( "AmplitudeEventID" );

                            b1.ToTable( "AmplitudeEvents" );

                            // The group's JSON name is event_properties and its members have
                            // lower-case JSON names. Up's column names do not follow them.
                            b1.HasAnnotation( "Relational:JsonPropertyName", "event_properties" );

                            b1.WithOwner()
                                .HasForeignKey( "AmplitudeEventID" );
                        } );

                    // UserProperties is mapped the same way as EventProperties, which gives the
                    // UserProperties_ prefixed columns.
                    b.OwnsOne( "PelvaZo.Services.Dto.Models.AmplitudeUserProperties", "UserProperties", b1 =>
                        {
                            b1.Property<Guid>( "AmplitudeEventID" )
                                .HasColumnType( "TEXT" );

                            b1.Property<string>( "AffiliateId" )
                                .HasColumnType( "TEXT" )
                                .HasAnnotation( "Relational:JsonPropertyName", "affiliate_id" );

                            // AntiVirus has the JSON name AV, the only member of this group whose
                            // JSON name is not the snake_case form of its property name.
                            b1.Property<string>( "AntiVirus" )
                                .HasColumnType( "TEXT" )
                                .HasAnnotation( "Relational:JsonPropertyName", "AV" );

                            b1.Property<string>( "DeviceName" )
                                .HasColumnType( "TEXT" )
                                .HasAnnotation( "Relational:JsonPropertyName", "device_name" );

                            b1.Property<string>( "InstallationToken" )
                                .HasColumnType( "TEXT" )
                                .HasAnnotation( "Relational:JsonPropertyName", "installation_token" );

                            b1.Property<string>( "LicenseState" )
                                .HasColumnType( "TEXT" )
                                .HasAnnotation( "Relational:JsonPropertyName", "license_state" );

                            b1.HasKey( "AmplitudeEventID" );

                            b1.ToTable( "AmplitudeEvents" );

                            b1.HasAnnotation( "Relational:JsonPropertyName", "user_properties" );

                            // WithOwner().HasForeignKey ties the owned group back to its event
                            // through the shared ID. Because both live in the same row, deleting
                            // an event also removes its properties.
                            b1.WithOwner()
                                .HasForeignKey( "AmplitudeEventID" );
                        } );

                    // Navigation registers EventProperties and UserProperties as the owner's links
                    // to the two groups. When every column of a group is null, EF loads that
                    // navigation as null, so code reading these properties must allow for a
                    // missing group.
                    b.Navigation( "EventProperties" );

                    b.Navigation( "UserProperties" );
                } );
        }
    }
}
