/*
 * Moves the AmplitudeEvents table forward one schema step. Up makes two existing boolean settings
 * columns nullable and adds a set of nullable settings columns. Down drops those columns and makes
 * the two booleans non-nullable again, with a default of false. Every column Up touches belongs to
 * the UserProperties owned type, whose columns carry the UserProperties_ prefix. BuildTargetModel
 * describes the whole model as it stands after Up, and EF Core reads it as this migration's target
 * model, so its property names, store types and nullability must agree with the operations in Up.
 * No other table is changed by Up or Down.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to AppDbContext, and the Migration attribute
    /// supplies its ID. EF Core finds migrations through these attributes and applies them in ID
    /// order, so this one runs before M126, whose ID sorts after it. The same ID is what the
    /// migrations history table records once Up has been applied, and it is how Down is later
    /// selected when rolling back.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20250226181713_AddingTelemetrySettings")]
    public class AddingTelemetrySettings : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Turns an existing non-nullable boolean column into a nullable one, matching the
            // bool? SettingsNotificationPromotionalMessagesEnabled in the target model (JSON name
            // "Settings: NotificationPromotionalMessages"). Rows already stored keep their 0 or 1.
            // After this, an event can store NULL here, the same as the columns added below.
            // oldClrType and oldType record the previous definition of the column.
            migrationBuilder.AlterColumn<bool>(
                name: "UserProperties_SettingsNotificationPromotionalMessagesEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true,
                oldClrType: typeof(bool),
                oldType: "INTEGER");

            // Same change for SettingsNotificationAdvisorEnabled (JSON name "Settings:
            // NotificationAdvisor"). Both alterations run before any AddColumn. Down restores them
            // only after dropping the added columns, so each direction ends with the table in the
            // shape the matching model expects.
            migrationBuilder.AlterColumn<bool>(
                name: "UserProperties_SettingsNotificationAdvisorEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true,
                oldClrType: typeof(bool),
                oldType: "INTEGER");

            // Nullable, so every event row written before this migration reads NULL rather than a
            // made-up false, and no defaultValue is needed for the column to be added to a
            // populated table. It backs SettingsAutoUpdateEnabled, serialized as "Settings:
            // AutoUpdate". The column name is the owned navigation name, an underscore, then the
            // property name. Renaming the property in the model without a new migration would
            // leave it pointing at a column that does not exist.
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsAutoUpdateEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsBetaUpdatesEnabled (JSON name "Settings: BetaUpdates"). The model type
            // is bool?, stored as INTEGER, with NULL meaning that no value was recorded for that
            // event.
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsBetaUpdatesEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // First of the string-valued settings. SettingsDisplayTheme is a string in the model,
            // so the column is TEXT rather than INTEGER, and any text the caller sets is kept as
            // given. JSON name "Settings: DisplayTheme".
            migrationBuilder.AddColumn<string>(
                name: "UserProperties_SettingsDisplayTheme",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // Backs SettingsEnhancedLoggingEnabled (JSON name "Settings: EnhancedLogging"). It is
            // a nullable boolean like the other *Enabled columns, so old rows and events that omit
            // it both read NULL.
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsEnhancedLoggingEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsLanguage (JSON name "Settings: Language"). It is separate from the
            // event-level Language column already on AmplitudeEvents, which has no UserProperties_
            // prefix, maps to the JSON name "language" and is not touched by this migration.
            migrationBuilder.AddColumn<string>(
                name: "UserProperties_SettingsLanguage",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // The column follows the property name SettingsManualScanPerformance, while its JSON
            // name is "Settings: ScanManualPerformance", with the words in a different order. The
            // column name is derived from the property, not from the JSON name, so a rename on
            // either side must be checked against the other.
            migrationBuilder.AddColumn<string>(
                name: "UserProperties_SettingsManualScanPerformance",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // SettingsNotificationCloseAfterInterval is a string in the model, not a TimeSpan, so
            // the interval is stored in whatever text form the caller produces. Its JSON name
            // drops the Interval suffix: "Settings: NotificationCloseAfter".
            migrationBuilder.AddColumn<string>(
                name: "UserProperties_SettingsNotificationCloseAfterInterval",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // Backs SettingsNotificationHideWhenNoThreatsOnScanEnabled (JSON name "Settings:
            // NotificationHideWhenNoThreatsOnScan"). As with every *Enabled JSON name here, the
            // Enabled suffix is absent from the JSON key but present in the column name.
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsNotificationHideWhenNoThreatsOnScanEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsNotificationMonthlySecuritySummaryEnabled (JSON name "Settings:
            // NotificationMonthlySecuritySummary"). It is a nullable INTEGER, so the three states
            // are NULL, 0 and 1.
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsNotificationMonthlySecuritySummaryEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsNotificationPlayModeEnabled (JSON name "Settings:
            // NotificationPlayMode").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsNotificationPlayModeEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsNotificationPopUpsEnabled (JSON name "Settings: NotificationPopUps").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsNotificationPopUpsEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // The property spells RTP in capitals while the SettingsRtp* columns below use Rtp.
            // Column names copy the property spelling exactly, so both spellings must be kept as
            // they are. JSON name "Settings: NotificationRTPOff".
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsNotificationRTPOffEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Boolean half of a pair. Its interval companion,
            // SettingsNotificationScanHasNotRunInInterval, is added next as TEXT. The two are
            // independent columns, so either may be NULL while the other holds a value. JSON name
            // "Settings: NotificationScanHasNotRun".
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsNotificationScanHasNotRunEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Interval companion of the previous column, held as text like the other *Interval
            // settings. Its JSON name is shortened to "Settings: NotificationScanHasNotRunIn".
            migrationBuilder.AddColumn<string>(
                name: "UserProperties_SettingsNotificationScanHasNotRunInInterval",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // Boolean half of a second pair. Its reminder-interval companion follows as TEXT. JSON
            // name "Settings: NotificationScanNewFilesDownloads".
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsNotificationScanNewFilesDownloadsEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // This is the longest column name in the migration. It is built from the navigation
            // name plus SettingsNotificationScanNewFilesDownloadsRemindMeInInterval, and Down must
            // use the identical string. JSON name "Settings:
            // NotificationScanNewFilesDownloadsRemindMeIn".
            migrationBuilder.AddColumn<string>(
                name: "UserProperties_SettingsNotificationScanNewFilesDownloadsRemindMeInInterval",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // Backs SettingsProxyServerEnabled (JSON name "Settings: ProxyServer"). It records
            // only whether the setting is on; no proxy details are stored in this table.
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsProxyServerEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsRegisterWindowsSecurityCenterEnabled (JSON name "Settings:
            // RegisterWindowsSecurityCenter").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsRegisterWindowsSecurityCenterEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // This opens the group of SettingsRtp* columns. Every one in the group is a nullable
            // INTEGER backing a bool?, with a JSON name of the form "Settings: Rtp..." without the
            // Enabled suffix, here "Settings: RtpAdvancedProtection".
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsRtpAdvancedProtectionEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsRtpAutoQuarantineEnabled (JSON name "Settings: RtpAutoQuarantine").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsRtpAutoQuarantineEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsRtpAutoUnquarantineFalsePositiveEnabled (JSON name "Settings:
            // RtpAutoUnquarantineFalsePositive").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsRtpAutoUnquarantineFalsePositiveEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsRtpBlockMaliciousAttachmentsEnabled (JSON name "Settings:
            // RtpBlockMaliciousAttachments").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsRtpBlockMaliciousAttachmentsEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsRtpBruteForceProtectionEnabled (JSON name "Settings:
            // RtpBruteForceProtection").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsRtpBruteForceProtectionEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsRtpExploitProtectionEnabled (JSON name "Settings:
            // RtpExploitProtection").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsRtpExploitProtectionEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsRtpMalwareAndPupProtectionEnabled (JSON name "Settings:
            // RtpMalwareAndPupProtection").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsRtpMalwareAndPupProtectionEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsRtpRansomwareProtectionEnabled (JSON name "Settings:
            // RtpRansomwareProtection").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsRtpRansomwareProtectionEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsRtpTamperProtectionEnabled (JSON name "Settings:
            // RtpTamperProtection").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsRtpTamperProtectionEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Last of the SettingsRtp* group. It backs SettingsRtpWebProtectionEnabled (JSON name
            // "Settings: RtpWebProtection").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsRtpWebProtectionEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // The column and property use Ai, while the JSON name is "Settings: ScanAIDetections"
            // with AI in capitals. Only the property spelling determines the column name.
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsScanAiDetectionsEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsScanArchivesEnabled (JSON name "Settings: ScanArchives").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsScanArchivesEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Unlike most Scan* settings, SettingsScanDetectionsPums is a string in the model, so
            // the column is TEXT and holds text rather than 0 or 1. JSON name "Settings:
            // ScanDetectionsPums".
            migrationBuilder.AddColumn<string>(
                name: "UserProperties_SettingsScanDetectionsPums",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // The sibling of the previous column, also a string stored as TEXT. JSON name
            // "Settings: ScanDetectionsPups".
            migrationBuilder.AddColumn<string>(
                name: "UserProperties_SettingsScanDetectionsPups",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // Backs SettingsScanForRootkitsEnabled (JSON name "Settings: ScanForRootkits").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsScanForRootkitsEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsScanFromContextMenuEnabled (JSON name "Settings:
            // ScanFromContextMenu").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsScanFromContextMenuEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsSelfProtectionModuleEarlyStartEnabled (JSON name "Settings:
            // SelfProtectionModuleEarlyStart"). It is a separate column from
            // SettingsSelfProtectionModuleEnabled below, so the two can hold different values in
            // the same row.
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsSelfProtectionModuleEarlyStartEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsSelfProtectionModuleEnabled (JSON name "Settings:
            // SelfProtectionModule").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsSelfProtectionModuleEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Backs SettingsStartupRtpDelayEnabled (JSON name "Settings: StartupRtpDelay").
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsStartupRtpDelayEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Boolean half of a pair whose period companion, SettingsThreatIntelligencePeriod, is
            // added next as TEXT. JSON name "Settings: ThreatIntelligence".
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsThreatIntelligenceEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // The period is a string in the model, so it is stored as TEXT in whatever form the
            // caller supplies. JSON name "Settings: ThreatIntelligencePeriod".
            migrationBuilder.AddColumn<string>(
                name: "UserProperties_SettingsThreatIntelligencePeriod",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // The property and column say ThreatStatisticsTelemetryUsage, while the JSON name is
            // "Settings: ThreatStatisticsAndUsageTelemetry". The wording differs, so look it up by
            // one name or the other, not by pattern.
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsThreatStatisticsTelemetryUsageEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            // Last column Up adds. The target model below has no SettingsScanUsbsEnabled, which
            // M126 adds separately on top of this migration.
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsWindowsStartupLaunchBackgroundEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down reverses Up in two groups: first it drops every column Up added, then it
            // restores the two columns Up made nullable. Dropping discards any settings values
            // events stored in these columns. Running Up again recreates the columns empty, so
            // every row reads NULL.
            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsAutoUpdateEnabled",
                table: "AmplitudeEvents");

            // Each DropColumn pairs with the AddColumn of the same name in Up. A name that differs
            // by even one character makes this step fail on a missing column instead of removing
            // the added one.
            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsBetaUpdatesEnabled",
                table: "AmplitudeEvents");

            // One of the TEXT columns. Dropping it needs no type information, which is why
            // DropColumn only takes the name and table.
            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsDisplayTheme",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsEnhancedLoggingEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsLanguage",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsManualScanPerformance",
                table: "AmplitudeEvents");

            // Drops the CloseAfter interval text. Its values cannot be restored by reapplying Up.
            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationCloseAfterInterval",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationHideWhenNoThreatsOnScanEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationMonthlySecuritySummaryEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationPlayModeEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationPopUpsEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationRTPOffEnabled",
                table: "AmplitudeEvents");

            // Drops the ScanHasNotRun boolean. Its interval companion is dropped in the next step,
            // and neither depends on the other.
            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationScanHasNotRunEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationScanHasNotRunInInterval",
                table: "AmplitudeEvents");

            // Drops the ScanNewFilesDownloads boolean, followed by its RemindMeIn interval
            // companion.
            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationScanNewFilesDownloadsEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationScanNewFilesDownloadsRemindMeInInterval",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsProxyServerEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsRegisterWindowsSecurityCenterEnabled",
                table: "AmplitudeEvents");

            // The SettingsRtp* drops run in the same alphabetical order as their AddColumn calls
            // in Up. The order carries no dependency, since the columns are unrelated.
            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsRtpAdvancedProtectionEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsRtpAutoQuarantineEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsRtpAutoUnquarantineFalsePositiveEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsRtpBlockMaliciousAttachmentsEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsRtpBruteForceProtectionEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsRtpExploitProtectionEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsRtpMalwareAndPupProtectionEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsRtpRansomwareProtectionEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsRtpTamperProtectionEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsRtpWebProtectionEnabled",
                table: "AmplitudeEvents");

            // Drops the ScanAiDetections column. The name uses the property's Ai spelling, not the
            // JSON name's AI.
            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsScanAiDetectionsEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsScanArchivesEnabled",
                table: "AmplitudeEvents");

            // Drops the Pums text column and, next, the Pups text column, both added as TEXT by
            // Up.
            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsScanDetectionsPums",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsScanDetectionsPups",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsScanForRootkitsEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsScanFromContextMenuEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsSelfProtectionModuleEarlyStartEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsSelfProtectionModuleEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsStartupRtpDelayEnabled",
                table: "AmplitudeEvents");

            // Drops the ThreatIntelligence boolean. Its Period text companion is dropped next.
            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsThreatIntelligenceEnabled",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsThreatIntelligencePeriod",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsThreatStatisticsTelemetryUsageEnabled",
                table: "AmplitudeEvents");

            // Last drop. After it, the table again has only the columns it had before Up, apart
            // from the two nullable booleans restored below.
            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsWindowsStartupLaunchBackgroundEnabled",
                table: "AmplitudeEvents");

            // Restores NOT NULL on the promotional-messages column. oldNullable: true describes
            // the column as Up left it. Any NULL it holds has to give way for the NOT NULL rule to
            // apply, and defaultValue: false is the default the column is given, so a setting
            // recorded as unknown cannot remain unknown after rollback.
            migrationBuilder.AlterColumn<bool>(
                name: "UserProperties_SettingsNotificationPromotionalMessagesEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: false,
                defaultValue: false,
                oldClrType: typeof(bool),
                oldType: "INTEGER",
                oldNullable: true);

            // Same restoration for the advisor-notification column, with the same default of
            // false. Once Down completes, the model from before this migration, where both
            // properties are non-nullable booleans, matches the table again.
            migrationBuilder.AlterColumn<bool>(
                name: "UserProperties_SettingsNotificationAdvisorEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: false,
                defaultValue: false,
                oldClrType: typeof(bool),
                oldType: "INTEGER",
                oldNullable: true);
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Metadata annotation recording the EF Core version the model was built against. It is
            // not applied to the database and changes no column or table.
            modelBuilder.HasAnnotation("ProductVersion", "7.0.4");

            // Entity mapped to the table named BrowserGuard, which differs from the class name.
            // Its four counters are uint properties that share the INTEGER store type with the
            // long key.
            modelBuilder.Entity("PelvaZo.Services.BrowserGuardDetectionCount", b =>
                {
                    // A long key with ValueGeneratedOnAdd is treated by EF Core as produced on
                    // insert, so a new entity's ID is left at 0 by callers and filled in once
                    // SaveChanges writes the row.
                    b.Property<long>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<uint>("AdsTrackers")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AdsTrackers");

                    b.Property<uint>("Malware")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Malware");

                    b.Property<uint>("Scams")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Scams");

                    // DateTime values use the TEXT store type here, as they do in every entity of
                    // this model, so reading them back depends on the provider's conversion
                    // between DateTime and text.
                    b.Property<DateTime>("TimeStamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeStamp");

                    b.Property<uint>("UserBlocks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("UserBlocks");

                    b.HasKey("ID");

                    // The (string)null second argument picks the ToTable overload that takes a
                    // schema and leaves the schema unset, so the table sits in the default schema
                    // under the name given.
                    b.ToTable("BrowserGuard", (string)null);
                });

            // Small state table with a Guid key and three scalar columns. Type is an int in the
            // model and is stored as INTEGER.
            modelBuilder.Entity("PelvaZo.Services.Dto.ControllerConfigurationState", b =>
                {
                    // A Guid key with ValueGeneratedOnAdd. EF Core supplies a new Guid when an
                    // entity is added with an empty key, so callers do not have to set one. The
                    // Guid is stored as TEXT.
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

            // Only the scalar properties of AdvisorHistory are configured here. Its owned item
            // states are configured in a second Entity block for the same type further down, and
            // both blocks describe the one AdvisorHistory table.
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

            // The event-level properties of AmplitudeEvent. The owned EventProperties and
            // UserProperties, whose columns include the ones Up adds, are configured in a later
            // block for the same entity and share this table.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // The explicit column name ID matches the property name. It is also the value
                    // the owned types use as their key, through AmplitudeEventID.
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Relational:JsonPropertyName records the snake_case JSON name app_version
                    // next to the column name AppVersion. The column keeps the PascalCase name, as
                    // the UserProperties_ column names in Up show for the owned properties.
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

                    // Timestamp is the only event-level property without a JSON name annotation.
                    // Its DateTime value is stored as TEXT like the other dates.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("Timestamp");

                    b.HasKey("ID");

                    // This is the table whose columns Up and Down change. Everything else in
                    // BuildTargetModel only describes tables as they already stand.
                    b.ToTable("AmplitudeEvents", (string)null);
                });

            // TelemetrySettings is a one-row settings table whose row comes from the HasData seed
            // below. Up adds no table and inserts no data, so this entity appears only so that the
            // target model is complete.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.TelemetrySettings", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // All seven settings are non-nullable ints, so the seed must give each one a
                    // value. Each value is interpreted in the unit its name states, such as
                    // minutes, seconds, days or MB.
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

                    // Seed data must carry an explicit key, so the ID is a fixed Guid even though
                    // the property is ValueGeneratedOnAdd. EF tracks the seeded row by that ID,
                    // and a later change to these values becomes an update of the same row. Seeded
                    // values, by name: BatchTimerIntervalMinutes 5, RequestMaxBatchCount 1000,
                    // RequestMaxBatchSizeMB 1, RequestMaxRetryAttempts 5,
                    // RequestRetryIntervalSeconds 1, RequestTimeoutSeconds 100,
                    // StoredEventMaxAgeDays 30. For example, at most 5 retries spaced 1 second
                    // apart add up to 5 seconds of waiting between attempts.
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

            // Single-flag table keyed by a Guid. AreNotificationsViewed is a non-nullable bool,
            // stored as 0 or 1.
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

            // Per-type notification settings. Each row pairs an int NotificationType with an
            // Enabled flag, a repeat Interval and the next time the notification may be displayed.
            modelBuilder.Entity("PelvaZo.Services.Dto.NotificationSettings", b =>
                {
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Enabled")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Enabled");

                    // TimeSpan has no dedicated store type here, so it is held as TEXT. Reading it
                    // back relies on the provider converting the text to a TimeSpan.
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

            // Root of a table-per-hierarchy mapping. This type and every subtype configured below
            // share the Notifications table, and each subtype's extra properties become further
            // columns of that table, left empty in rows of other types.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RawNotification", b =>
                {
                    // A string key with no value generation, so the caller must set ID before
                    // inserting. A second notification with an ID already in the table collides on
                    // the primary key.
                    b.Property<string>("ID")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // The Discriminator column holds the name under which each row's type is
                    // registered. IsRequired makes it NOT NULL, so every row resolves to exactly
                    // one CLR type when loaded.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsRead")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsRead");

                    b.Property<int>("NotificationType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("NotificationType");

                    // RootTelemetry is a nullable string on the base type, so every notification
                    // subtype has this column available.
                    b.Property<string>("RootTelemetry")
                        .HasColumnType("TEXT")
                        .HasColumnName("RootTelemetry");

                    b.Property<DateTime>("TimeStamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeStamp");

                    b.HasKey("ID");

                    b.ToTable("Notifications", (string)null);

                    // Rows of the base type carry the value RawNotification, and each subtype
                    // registers its own value with HasValue. Renaming any of these strings leaves
                    // rows already stored with a value EF no longer maps to a type.
                    b.HasDiscriminator<string>("Discriminator").HasValue("RawNotification");

                    // Makes table-per-hierarchy explicit, so subtypes get no tables of their own.
                    // All their properties live as columns of Notifications.
                    b.UseTphMappingStrategy();
                });

            // Each row pairs an int Type with an Enabled flag and an optional string Value. Value
            // is a nullable TEXT column, so a row may leave it unset.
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

            // Window geometry is stored as nullable double (REAL) and nullable bool, so a missing
            // value can be told apart from 0 or false. For example, a window that has never been
            // placed has NULL for WindowLeft rather than 0. REAL appears in no other entity of
            // this model.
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

            // In this model, the subtype properties flagged ValueGeneratedOnUpdateSometimes are
            // exactly the ones whose column name another subtype also maps. Here that is
            // DetectionId, ObjectName and ThreatName. Such a column holds whichever subtype's
            // value matches the row's Discriminator.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    // DetectionId is shared with the exploit, quarantine, real-time threat and
                    // website-blocked subtypes. Changing its type or column name here affects all
                    // of them.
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

            // TimeRemaining is shared with LicenseExpiredNotification, and both map a TimeSpan to
            // the same TEXT column. Changing its store type for one subtype changes it for both.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.AutoRenewalFailedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<TimeSpan>("TimeRemaining")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeRemaining");

                    b.HasDiscriminator().HasValue("AutoRenewalFailedNotification");
                });

            // Only DetectionId is shared with other subtypes. AppDisplayName, BlockedFileName,
            // LayerText, ProtectionTechnique and Url belong to this subtype alone, so they carry
            // no ValueGeneratedOnUpdateSometimes flag.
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

            // Audience, Campaign, Content and Type have no HasColumnName, so their columns take
            // the property names by convention. Type here is a string column of Notifications,
            // unrelated to the int Type columns in other tables.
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
                    // TrialLifecycleNotification, which is why they carry the shared-column flag.
                    b.Property<string>("ExperimentId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ExperimentId");

                    // TargetId is a non-nullable int in the model. Because rows of other subtypes
                    // leave this column empty, table-per-hierarchy requires the column itself to
                    // accept NULL.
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

            // This subtype combines its own flags, AutoRenewEnabled and IsTrial, with three
            // columns shared with other subtypes: ExperimentId, TimeRemaining and Variant.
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

            // A discriminator-only subtype. It adds no columns, so its rows differ from the base
            // type's only by the value MassUnquarantineCompletedNotification in Discriminator.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("MassUnquarantineCompletedNotification");
                });

            // MessageId is a uint here, while the RtpActionPromptedAmsi and BlockedDriver subtypes
            // map a ulong to the same MessageId column. Both use INTEGER, so the column holds
            // either width.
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

            // Discriminator-only subtype. It adds no columns beyond those of RawNotification.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ProtectionDisabledNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ProtectionDisabledNotification");
                });

            // ObjectPath and QuarantineItemId are specific to this subtype. DetectionId, ThreatId
            // and ThreatName are shared with the real-time threat subtypes.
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

            // IsSnoozable is a non-nullable bool in the model, and its column is used only by rows
            // of this subtype.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RebootNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("IsSnoozable")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsSnoozable");

                    b.HasDiscriminator().HasValue("RebootNotification");
                });

            // Every property of this subtype shares its column with at least one other subtype.
            // MessageId is a ulong here, whereas it is a uint in the Mwac and RtpActionPrompted
            // subtypes.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedAmsiNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("EventParameters")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("EventParameters");

                    // A ulong stored as INTEGER. If a value above the signed 64-bit range is
                    // written, the store must handle that conversion, since INTEGER is the only
                    // store type used for it.
                    b.Property<ulong>("MessageId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("INTEGER")
                        .HasColumnName("MessageId");

                    b.Property<string>("ObjectName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ObjectName");

                    // PromptOptions is shared only with
                    // RtpActionPromptedBlockedDriverNotification, the mirror of this subtype.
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

            // This subtype maps the same eight properties, with the same types, as
            // RtpActionPromptedAmsiNotification. Rows of the two types differ only in their
            // Discriminator value.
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

            // A narrower set than the Amsi and BlockedDriver prompted variants: it has no
            // EventParameters, PromptOptions or ThreatType, and its MessageId is a uint.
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

            // Has DetectionId and EventParameters instead of the MessageId and PromptOptions of
            // the prompted variants. The other shared columns are the same ones those variants
            // use.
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

            // Mirrors RtpThreatAmsiNotification property for property, differing only in its
            // Discriminator value.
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

            // The base real-time threat subtype. It has the same columns as the Amsi threat
            // variant except EventParameters and ThreatType.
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

            // Discriminator-only subtype with no extra columns.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanNewDownloadsNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ScanNewDownloadsNotification");
                });

            // AutoClean, HasDetections and PupOrPumOnly are specific to this subtype. They are
            // non-nullable bools in the model, stored in columns that other subtypes leave empty.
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

            // Discriminator-only subtype with no extra columns.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ScanReminderNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("ScanReminderNotification");
                });

            // Discriminator-only subtype with no extra columns.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SecurityAdvisorNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("SecurityAdvisorNotification");
                });

            // DisplayWhenUiVisible is specific to this subtype.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SupportToolNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("DisplayWhenUiVisible")
                        .HasColumnType("INTEGER")
                        .HasColumnName("DisplayWhenUiVisible");

                    b.HasDiscriminator().HasValue("SupportToolNotification");
                });

            // LifecycleNotificationType is specific to this subtype. ExperimentId and Variant are
            // shared with the Iris and LicenseExpired subtypes.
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

            // Discriminator-only subtype with no extra columns.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.TrialResetNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("TrialResetNotification");
                });

            // Discriminator-only subtype with no extra columns.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.UpdateNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("UpdateNotification");
                });

            // AutoConnectReason is an int specific to this subtype.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnAutoConnectNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("AutoConnectReason")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AutoConnectReason");

                    b.HasDiscriminator().HasValue("VpnAutoConnectNotification");
                });

            // ConnectionState is an int specific to this subtype.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnConnectionNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("ConnectionState")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ConnectionState");

                    b.HasDiscriminator().HasValue("VpnConnectionNotification");
                });

            // Discriminator-only subtype with no extra columns.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.VpnReconnectFromPauseNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("VpnReconnectFromPauseNotification");
                });

            // This subtype contributes the most columns of its own. Of its properties, only
            // DetectionId is shared with other subtypes.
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

                    // Direction and Disposition are bools in the model, so each holds two states,
                    // stored as 0 or 1.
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

                    // Port is a non-nullable int. Its column still admits NULL for rows of other
                    // subtypes.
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

            // Discriminator-only subtype with no extra columns.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WelcomeToMb5Notification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("WelcomeToMb5Notification");
                });

            // Last discriminator-only subtype. Any new notification subtype needs its own HasValue
            // string that differs from all those above.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WhatsNewNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("WhatsNewNotification");
                });

            // The second configuration block for AdvisorHistory. Each OwnsOne maps one
            // AdvisorItemState instance into extra columns of the AdvisorHistory table, named
            // after the navigation, for example AdsLockScreen_Ignored and AdsLockScreen_State.
            // This means every history row carries one item state per navigation.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
                {
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "AdsLockScreen", b1 =>
                        {
                            // The owned type's key shares the owner's ID value and maps to the
                            // owner's ID column, so no separate key column is added for each
                            // navigation.
                            b1.Property<Guid>("AdvisorHistoryID")
                                .HasColumnType("TEXT");

                            b1.Property<bool>("Ignored")
                                .HasColumnType("INTEGER");

                            b1.Property<int>("State")
                                .HasColumnType("INTEGER");

                            // Using the owner's ID as the key makes each owned instance one-to-one
                            // with its AdvisorHistory row. Two item states for the same navigation
                            // and row cannot both exist.
                            b1.HasKey("AdvisorHistoryID");

                            // Pointing the owned type at the owner's own table is what places its
                            // columns in AdvisorHistory instead of a separate table.
                            b1.ToTable("AdvisorHistory");

                            // The foreign key back to the owner is the same AdvisorHistoryID
                            // property that serves as the key. Deleting the owner row removes the
                            // owned values with it, since they are stored in that row.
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

                    // This BrowserGuard is an owned navigation whose columns sit in
                    // AdvisorHistory. It is unrelated to the BrowserGuard table mapped for
                    // BrowserGuardDetectionCount above.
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

                    // The navigation name MBAutoUpdates is used as the prefix of its columns
                    // exactly as written.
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

                    // The navigation name UACSettings keeps its capital letters in the column
                    // prefix, for example UACSettings_State.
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

                    // Last owned item state. Adding another item state needs another OwnsOne here,
                    // a matching required navigation below and a migration adding its columns.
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

                    // IsRequired on each owned navigation declares that every AdvisorHistory has
                    // all its item states. Together with the non-nullable Ignored and State
                    // properties, this means each history row is expected to have values in every
                    // item-state column.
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

                    // Last of the required navigations. There is one for each OwnsOne block above.
                    b.Navigation("WindowsUpdates")
                        .IsRequired();
                });

            // The second configuration block for AmplitudeEvent. Both owned types are split into
            // the AmplitudeEvents table, and their columns are prefixed with the navigation name,
            // EventProperties_ or UserProperties_.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // Every EventProperties property is a string, including count-like ones such
                    // as DaysRemaining, ThreatsFound and ThreatsQuarantined. All are stored as
                    // TEXT, and numeric comparisons in queries would work on their text form.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AmplitudeEventProperties", "EventProperties", b1 =>
                        {
                            // The owned key takes the owner's ID value and maps to the ID column
                            // of AmplitudeEvents, so it adds no column of its own.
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

                            b1.Property<string>("CtaName")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "cta_name");

                            b1.Property<string>("DaysRemaining")
                                .HasColumnType("TEXT")
                                .HasAnnotation("Relational:JsonPropertyName", "days_remaining");

                            // The JSON names here mix snake_case (cta_name, days_remaining) and
                            // camelCase (daysSincePurchase, experimentId). Each annotation holds
                            // its key exactly as written.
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

                            b1.HasKey("AmplitudeEventID");

                            b1.ToTable("AmplitudeEvents");

                            // This annotation names the owned object as a whole
                            // (event_properties), apart from the names of the individual
                            // properties.
                            b1.HasAnnotation("Relational:JsonPropertyName", "event_properties");

                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");
                        });

                    // The owned type whose columns Up changes. Each Settings* property here must
                    // agree with Up in type and nullability, so that the target model matches the
                    // database once Up has run.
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

                            // AntiVirus is serialized under the short JSON name AV. Its column is
                            // still named UserProperties_AntiVirus, after the property.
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

                            // First of the Settings* properties. The JSON name "Settings:
                            // AutoUpdate" contains a colon and a space, which is only an
                            // annotation value, while the column is named
                            // UserProperties_SettingsAutoUpdateEnabled, as created in Up.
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

                            // Now a bool? to match the AlterColumn in Up that made this column
                            // nullable. Down turns the column back into a non-nullable boolean.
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

                            // The second property made nullable by Up. Like the advisor setting,
                            // it becomes non-nullable again with a default of false if Down runs.
                            b1.Property<bool?>("SettingsNotificationPromotionalMessagesEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationPromotionalMessages");

                            b1.Property<bool?>("SettingsNotificationRTPOffEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationRTPOff");

                            b1.Property<bool?>("SettingsNotificationScanHasNotRunEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: NotificationScanHasNotRun");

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

                            // The JSON name uses AI while the property and column use Ai, the same
                            // case difference as in Up.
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

                            // The JSON name uses different wording
                            // ("ThreatStatisticsAndUsageTelemetry") from the property name,
                            // matching the column Up creates for it.
                            b1.Property<bool?>("SettingsThreatStatisticsTelemetryUsageEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: ThreatStatisticsAndUsageTelemetry");

                            // Last Settings* property in this target model.
                            // SettingsScanUsbsEnabled is missing here and is added by M126.
                            b1.Property<bool?>("SettingsWindowsStartupLaunchBackgroundEnabled")
                                .HasColumnType("INTEGER")
                                .HasAnnotation("Relational:JsonPropertyName", "Settings: WindowsStartupLaunchBackground");

                            b1.HasKey("AmplitudeEventID");

                            b1.ToTable("AmplitudeEvents");

                            // Names the owned object as a whole (user_properties), apart from each
                            // property's Settings:-style JSON name.
                            b1.HasAnnotation("Relational:JsonPropertyName", "user_properties");

                            b1.WithOwner()
                                .HasForeignKey("AmplitudeEventID");
                        });

                    // Both owned navigations are required, so every event is expected to carry an
                    // EventProperties and a UserProperties instance. The UserProperties settings
                    // are bool? or string, so their columns can still be NULL.
                    b.Navigation("EventProperties")
                        .IsRequired();

                    b.Navigation("UserProperties")
                        .IsRequired();
                });
        }
    }
}
