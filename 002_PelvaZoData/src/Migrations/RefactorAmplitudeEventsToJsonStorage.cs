/*
 * Swaps the AmplitudeEvents table between a layout with one nullable column per event and user
 * property and a layout that keeps each property set as a single JSON text column, and describes
 * the whole entity model as it stands once Up has run. Up drops the table and creates it afresh in
 * the JSON layout, so stored rows are not carried over. Down keeps the table and its rows, drops
 * the two JSON columns and appends the flattened columns, which read null for existing rows.
 * BuildTargetModel touches no database: EF reads it as the target model of this step, covering
 * tables, keys, indexes, relationships, owned types, the notification hierarchy and one seed row.
 * The AmplitudeEvent entry there must match what Up creates, column for column.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional
#pragma warning disable CA2214 // Do not call overridable methods in constructors

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20260813101923_RefactorAmplitudeEventsToJsonStorage")]
    public class RefactorAmplitudeEventsToJsonStorage : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Drops the whole table rather than altering its columns, so every stored event row
            // goes with it. The table stays empty until new events are written, and nothing is
            // copied into the JSON layout. This call has to come before CreateTable, because both
            // use the name AmplitudeEvents and creating first would collide with the table that
            // still exists.
            migrationBuilder.DropTable(name: "AmplitudeEvents");

            // Creates the table in exactly the shape BuildTargetModel gives the AmplitudeEvent
            // entity below, so the two must change together. ID and Timestamp are the only
            // non-null columns; every text column accepts null, the two JSON holders included.
            // Both the Guid key and the DateTime land in TEXT columns, so the key is kept in
            // string form. Any later operation that drops or renames the key has to refer to the
            // constraint by the name PK_AmplitudeEvents given here.
            migrationBuilder.CreateTable(
                name: "AmplitudeEvents",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    Timestamp = table.Column<DateTime>(type: "TEXT", nullable: false),
                    EventType = table.Column<string>(type: "TEXT", nullable: true),
                    DeviceId = table.Column<string>(type: "TEXT", nullable: true),
                    UserId = table.Column<string>(type: "TEXT", nullable: true),
                    AppVersion = table.Column<string>(type: "TEXT", nullable: true),
                    Language = table.Column<string>(type: "TEXT", nullable: true),
                    OSVersion = table.Column<string>(type: "TEXT", nullable: true),
                    Platform = table.Column<string>(type: "TEXT", nullable: true),
                    EventPropertiesJson = table.Column<string>(type: "TEXT", nullable: true),
                    UserPropertiesJson = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_AmplitudeEvents", x => x.ID));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down keeps the table and the rows Up wrote, so it removes only the two JSON columns.
            // The text in them is discarded at this point and is not parsed into the columns added
            // below. ID, Timestamp, EventType and the other scalar columns from Up stay as they
            // are, values included.
            migrationBuilder.DropColumn(name: "EventPropertiesJson", table: "AmplitudeEvents");

            // Removes the user-property JSON the same way. Once both drops have run, the table
            // holds only the columns the two layouts share, and every flattened column below is
            // appended after them.
            migrationBuilder.DropColumn(name: "UserPropertiesJson", table: "AmplitudeEvents");

            // Every column added from here on is nullable, so rows already in the table simply
            // read null in it and no default value is needed; a non-null column would need a
            // default for those rows. The EventProperties_ prefix groups the flattened event
            // fields and keeps them apart from the UserProperties_ columns further down. After
            // Down finishes, all of these columns are null on every row that was stored before it
            // ran.
            migrationBuilder.AddColumn<string>(name: "EventProperties_Action", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_ActionFilter", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Audience", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            // Count-like fields such as this one are typed int and stored as INTEGER, so they
            // compare and sum numerically. Being nullable, the column keeps a row with no value
            // apart from a row whose count is zero, which matters for the rows that already
            // existed when the column was added.
            migrationBuilder.AddColumn<int>(name: "EventProperties_BreachesFound", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Campaign", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Category", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Content", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_CtaName", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            // DaysRemaining, like DaysSincePurchase, Duration and ThreatsFound further on, is
            // typed string and stored as TEXT. Whatever text is written is kept verbatim and sorts
            // as text, so '10' orders before '9' in an ORDER BY on this column. Changing it to int
            // would mean converting stored values, not only changing the type in AddColumn.
            migrationBuilder.AddColumn<string>(name: "EventProperties_DaysRemaining", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_DaysSincePurchase", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            // A bool column is declared with store type INTEGER, the store type every bool in this
            // method uses. True and false are written as integers, and rows that existed before
            // the column was added read back as null, which the nullable bool keeps distinct from
            // false.
            migrationBuilder.AddColumn<bool>(name: "EventProperties_DefaultSubscriptionAvailable", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_DfpReportStatus", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Direction", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_DirectionFilter", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Duration", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_ExperimentId", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            // FileSize is long while FilesNumber just below is int: a size of 3,000,000,000 is
            // past int's maximum of 2,147,483,647 but is a valid long. Both end up in INTEGER
            // columns, and TotalSize further down follows the same long rule. Narrowing either
            // size column to int would make larger stored values unreadable through an int
            // property.
            migrationBuilder.AddColumn<long>(name: "EventProperties_FileSize", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<int>(name: "EventProperties_FilesNumber", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_FilesScannedShown", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_IdtpStatus", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_IsFirstActivation", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_IssuesResolvedShown", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_ItemsFilter", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<int>(name: "EventProperties_ItemsScanned", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Page", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_PathName", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            // The Premium, Privacy and UI volume figures come as New and Prev pairs of nullable
            // ints, each half in its own column. A row can therefore carry both readings, and one
            // half can be null while the other holds a value; removing one half leaves its partner
            // untouched.
            migrationBuilder.AddColumn<int>(name: "EventProperties_PremiumVolumeUsedNew", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<int>(name: "EventProperties_PremiumVolumeUsedPrev", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<int>(name: "EventProperties_PrivacyVolumeUsedNew", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<int>(name: "EventProperties_PrivacyVolumeUsedPrev", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_ProcessesMonitoredShown", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Reason", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Recommendations", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            // ScanDurationSec is an int, unlike the text Duration column above, so its values can
            // be compared and summed in SQL directly: 90 is less than 120 here, whereas as text
            // '120' would sort before '90'.
            migrationBuilder.AddColumn<int>(name: "EventProperties_ScanDurationSec", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_ScanTrigger", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_ScanType", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_ShredErrors", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Source", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Spotlight", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Status", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_SubscriptionId", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Tab", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_ThreadId", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_ThreatsBlockedShown", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_ThreatsFound", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_ThreatsQuarantined", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<long>(name: "EventProperties_TotalSize", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_TransactionSource", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Type", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<int>(name: "EventProperties_UIVolumeUsedNew", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<int>(name: "EventProperties_UIVolumeUsedPrev", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Url", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Value", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Variant", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_Verdict", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "EventProperties_WhatsNewVersion", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            // The UserProperties_ group starts here and runs to the end of the method. In the
            // layout Up builds, all of these collapse into the single UserPropertiesJson text.
            // Here each comes back as its own nullable column, holding null on every existing row.
            migrationBuilder.AddColumn<string>(name: "UserProperties_AdvisorIgnoredIssues", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_AdvisorOpenIssues", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_AdvisorResolvedIssues", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_AdvisorScore", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_AdvisorStatus", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_AffiliateId", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_AntiVirus", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_Architecture", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_AuthorizationTokenStatus", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_DeviceName", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_FreeMonthlyScan", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_IdentityState", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_InstallationToken", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            // IsAuthorized opens a run of bool flags. In each AddColumn the generic argument
            // records the CLR type and the type argument sets the store type, so bool always pairs
            // with INTEGER and string with TEXT in this method.
            migrationBuilder.AddColumn<bool>(name: "UserProperties_IsAuthorized", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_IsEligibleToActivateOtherDevices", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_IsEligibleToBuyAdditionalSeats", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_LicenseStatePremium", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_LicenseStatePrivacy", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_PartnerId", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_PartnerName", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_PremiumOwnership", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_PrivacyOwnership", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_RemoteDesktopPrograms", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            // The Settings columns mix flags, stored as bool in INTEGER, with choices kept as
            // text, such as SettingsDisplayTheme and SettingsLanguage below. A text setting stores
            // its value verbatim, so spelling and letter case in stored rows matter to any query
            // that filters on it.
            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsAutoUpdateEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsBetaUpdatesEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_SettingsDisplayTheme", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsEnhancedLoggingEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_SettingsLanguage", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_SettingsManualScanPerformance", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationAEThreatBlocked", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationARWAutoQuarantined", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationAdvisorEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            // SettingsNotificationCloseAfterInterval, like ScanNewFilesDownloadsRemindMeInInterval
            // and ScanReminderDays below, is TEXT. No numeric check or range applies in the
            // database, so any string is accepted, and code reading the value must parse it
            // itself.
            migrationBuilder.AddColumn<string>(name: "UserProperties_SettingsNotificationCloseAfterInterval", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationMWACSuppressApp", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationMonthlySecuritySummaryEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationNotificationMWACThreatBlocked", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationPlayModeEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationPromotionalMessagesEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationRTPAutoQuarantined", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationRTPOffEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationScanCompleteNoThreats", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationScanHasNotRunEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_SettingsNotificationScanNewFilesDownloadsRemindMeInInterval", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<string>(name: "UserProperties_SettingsNotificationScanReminderDays", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationScanReminderDownloads", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationVPN", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationWFCBlocked", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationWebcamAccess", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsNotificationWhatsNewEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsProxyServerEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsRegisterWindowsSecurityCenterEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsRtpAdvancedProtectionEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsRtpAutoQuarantineEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsRtpAutoUnquarantineFalsePositiveEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsRtpBlockMaliciousAttachmentsEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsRtpBruteForceProtectionEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsRtpExploitProtectionEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsRtpMalwareAndPupProtectionEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsRtpRansomwareProtectionEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsRtpTamperProtectionEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsRtpWebProtectionEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsScanAiDetectionsEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsScanArchivesEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            // SettingsScanDetectionsPums is text. Its counterpart ending in Pups is not added
            // beside it but at the very end of the method, so the two sit apart in the table's
            // column order.
            migrationBuilder.AddColumn<string>(name: "UserProperties_SettingsScanDetectionsPums", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsScanForRootkitsEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsScanFromContextMenuEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsSelfProtectionModuleEarlyStartEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsSelfProtectionModuleEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsStartupRtpDelayEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsThreatIntelligenceEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsThreatStatisticsTelemetryUsageEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            migrationBuilder.AddColumn<bool>(name: "UserProperties_SettingsWindowsStartupLaunchBackgroundEnabled", table: "AmplitudeEvents", type: "INTEGER", nullable: true);

            // The last two AddColumn calls break the name order the rest of the list follows.
            // Added columns are appended in call order, so these two end up last in the table;
            // only code that reads columns by position rather than by name would see the
            // difference.
            migrationBuilder.AddColumn<string>(name: "UserProperties_SettingsThreatIntelligencePeriod", table: "AmplitudeEvents", type: "TEXT", nullable: true);

            // Last column of Down. Afterwards the table has Up's columns minus the two JSON ones,
            // plus every flattened field, and all added columns are null on rows already present.
            migrationBuilder.AddColumn<string>(name: "UserProperties_SettingsScanDetectionsPups", table: "AmplitudeEvents", type: "TEXT", nullable: true);
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Within BuildTargetModel, warnings 612 and 618 (use of obsolete members) are silenced
            // so the model code can call such APIs without noise. The ProductVersion annotation
            // only records the EF Core release the model was described with; it adds no table or
            // column and has no effect on the database.
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.8");

            // Entity names are full type names given as strings, so this method compiles without
            // referring to the CLR types. Renaming or moving a class therefore changes the name
            // recorded here. The link from WebcamAccessApp to its WebcamAccessEvent rows is
            // configured near the end of the method, once both entities have been declared.
            modelBuilder.Entity("PelvaZo.Core.Models.WebcamAccessApp", b =>
                {
                    // An int key generated on add: the database assigns it on insert, and EF
                    // copies it back into the entity after SaveChanges, so the value is not known
                    // before saving.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<bool>("Alert")
                        .HasColumnType("INTEGER");

                    // IsRequired makes App and InstallLocation non-null string columns, so saving
                    // an app with either left null is rejected by the database.
                    b.Property<string>("App")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("InstallLocation")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // The cast picks the ToTable overload whose second argument is a schema. A
                    // null schema places the table in the database's default schema, and every
                    // entity in this method uses the same form.
                    b.ToTable("WebcamAccessApps", (string)null);
                });

            // Each event row points at one WebcamAccessApp through WebcamAccessAppId. The foreign
            // key, its cascade rule and the navigation are declared in the later block for this
            // same entity, after every entity type has been declared.
            modelBuilder.Entity("PelvaZo.Core.Models.WebcamAccessEvent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("TEXT");

                    b.Property<int>("WebcamAccessAppId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Timestamp alone is indexed for queries across all apps by time, for example
                    // every event in the last hour regardless of which app caused it.
                    b.HasIndex("Timestamp");

                    // The composite index leads with WebcamAccessAppId and then Timestamp, so a
                    // lookup of one app's events within a time window can seek on it. A time-only
                    // query cannot use it because it leads with the app id, and falls to the
                    // single-column index above. It also covers the lookups of an app's events
                    // that the cascade delete performs.
                    b.HasIndex("WebcamAccessAppId", "Timestamp");

                    b.ToTable("WebcamAccessEvents", (string)null);
                });

            // The class name and the table name differ: the entity is BrowserGuardDetectionCount,
            // but its rows live in a table called BrowserGuard, which raw SQL has to use. Each row
            // holds one time-stamped set of four counters.
            modelBuilder.Entity("PelvaZo.Services.BrowserGuardDetectionCount", b =>
                {
                    // A long key generated on add, so ids are assigned by the database and can
                    // grow past int's 2,147,483,647 without a change of type.
                    b.Property<long>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // The counters are uint in the model and INTEGER in the store. uint runs to
                    // 4,294,967,295, above int's maximum, so values past 2,147,483,647 rely on the
                    // column holding more than a 32-bit signed number; the same holds for Malware,
                    // Scams and UserBlocks below.
                    b.Property<uint>("AdsTrackers")
                        .HasColumnType("INTEGER")
                        .HasColumnName("AdsTrackers");

                    b.Property<uint>("Malware")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Malware");

                    b.Property<uint>("Scams")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Scams");

                    b.Property<DateTime>("TimeStamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeStamp");

                    b.Property<uint>("UserBlocks")
                        .HasColumnType("INTEGER")
                        .HasColumnName("UserBlocks");

                    b.HasKey("ID");

                    b.ToTable("BrowserGuard", (string)null);
                });

            // Holds the Initialized and IsLicensed flags keyed by a Guid, with Type as a plain int
            // column. Nothing in the model makes Type unique, so two rows may carry the same Type
            // value, and code reading by Type must decide which one counts.
            modelBuilder.Entity("PelvaZo.Services.Dto.ControllerConfigurationState", b =>
                {
                    // A Guid key marked ValueGeneratedOnAdd gets its value from EF on the client
                    // when the entity is added, since the TEXT column has no default of its own.
                    // The key is therefore known as soon as the entity is added, before
                    // SaveChanges runs.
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

            // Only ChangedItemType and Timestamp are plain columns here. The 24 item states stored
            // on the same rows are declared as owned types in the later AdvisorHistory block,
            // which adds two columns each to this table.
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

            // This block and the CreateTable in Up describe one and the same table and must agree
            // column for column: eleven columns, with ID and Timestamp non-null and the nine
            // string properties nullable. Changing one side without the other leaves the next
            // migration to correct the difference.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AmplitudeEvent", b =>
                {
                    // ID is mapped to a column explicitly named ID; like the other Guid keys in
                    // this model, EF fills it on the client when an event is added.
                    b.Property<Guid>("ID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // HasJsonPropertyName stores a second, snake_case name beside each column
                    // name, for instance app_version beside the AppVersion column. ID and
                    // Timestamp carry none, so only the nine text properties have one; the
                    // database columns use the HasColumnName values only.
                    b.Property<string>("AppVersion")
                        .HasColumnType("TEXT")
                        .HasColumnName("AppVersion")
                        .HasJsonPropertyName("app_version");

                    b.Property<string>("DeviceId")
                        .HasColumnType("TEXT")
                        .HasColumnName("DeviceId")
                        .HasJsonPropertyName("device_id");

                    // EventProperties is a plain string property stored in the EventPropertiesJson
                    // column, so EF treats the JSON as opaque text: it does not check that the
                    // text is valid JSON, and queries can treat it only as a string. LINQ uses the
                    // property name EventProperties, while raw SQL has to use the column name.
                    b.Property<string>("EventProperties")
                        .HasColumnType("TEXT")
                        .HasColumnName("EventPropertiesJson")
                        .HasJsonPropertyName("event_properties");

                    b.Property<string>("EventType")
                        .HasColumnType("TEXT")
                        .HasColumnName("EventType")
                        .HasJsonPropertyName("event_type");

                    b.Property<string>("Language")
                        .HasColumnType("TEXT")
                        .HasColumnName("Language")
                        .HasJsonPropertyName("language");

                    b.Property<string>("OSVersion")
                        .HasColumnType("TEXT")
                        .HasColumnName("OSVersion")
                        .HasJsonPropertyName("os_version");

                    b.Property<string>("Platform")
                        .HasColumnType("TEXT")
                        .HasColumnName("Platform")
                        .HasJsonPropertyName("platform");

                    // Timestamp is a non-nullable DateTime, matching the non-null column Up
                    // creates, and unlike its neighbours it carries no JSON property name.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("Timestamp");

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT")
                        .HasColumnName("UserId")
                        .HasJsonPropertyName("user_id");

                    // UserProperties follows the same rule as EventProperties: the string property
                    // maps to the UserPropertiesJson column and holds its JSON as one text value
                    // that EF does not look inside.
                    b.Property<string>("UserProperties")
                        .HasColumnType("TEXT")
                        .HasColumnName("UserPropertiesJson")
                        .HasJsonPropertyName("user_properties");

                    b.HasKey("ID");

                    b.ToTable("AmplitudeEvents", (string)null);
                });

            // One row per computed monthly summary, keyed by a Guid that EF sets on add. Year and
            // Month are separate int columns, ComputedAt is the time the row's figures were
            // computed, and the four counts are non-null ints.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.MonthlySummaryReport", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("Id");

                    b.Property<DateTime>("ComputedAt")
                        .HasColumnType("TEXT")
                        .HasColumnName("ComputedAt");

                    b.Property<int>("FilesScanned")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FilesScanned");

                    b.Property<int>("IssuesResolved")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IssuesResolved");

                    b.Property<int>("ItemsQuarantined")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ItemsQuarantined");

                    b.Property<int>("Month")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Month");

                    b.Property<int>("ThreatsDetected")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ThreatsDetected");

                    b.Property<int>("Year")
                        .HasColumnType("INTEGER")
                        .HasColumnName("Year");

                    b.HasKey("Id");

                    // The unique index allows at most one report for each Year and Month pair.
                    // Saving a second row with the same Year and a Month of 3 twice fails with a
                    // constraint error, so refreshing a month means loading and changing the
                    // existing row rather than adding another.
                    b.HasIndex("Year", "Month")
                        .IsUnique();

                    b.ToTable("MonthlySummaryReports", (string)null);
                });

            // Per-day aggregate rows: Date is a DateOnly stored as TEXT, and the other columns are
            // non-null int counters. Nothing in the model makes Date unique, so two rows for the
            // same day are allowed, and any code summing a day has to account for that.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.StatisticalTelemetryAggregateEntry", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasColumnName("Id");

                    b.Property<DateOnly>("Date")
                        .HasColumnType("TEXT")
                        .HasColumnName("Date");

                    b.Property<int>("ExploitBlocksCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ExploitBlocksCount");

                    b.Property<int>("FilesScannedCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FilesScannedCount");

                    // The property LicenseStatePremium is stored in a column named LicenseState,
                    // with database default 'Unknown'. Because the default makes the value
                    // generated on add, EF leaves the column out of the INSERT while the property
                    // still holds its CLR default, null for a string, and the row gets 'Unknown';
                    // any other value, for example 'Active', is written as given. LINQ uses the
                    // property name, raw SQL the column name.
                    b.Property<string>("LicenseStatePremium")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValue("Unknown")
                        .HasColumnName("LicenseState");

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

                    b.HasKey("Id");

                    b.ToTable("StatisticalTelemetryAggregateEntries", (string)null);
                });

            // Holds the latest times of blocks, manual scans, scan detections and scheduled scans,
            // each a non-null DateTime in a TEXT column, keyed by a Guid.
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

                    // The property LastScheduleScanTime maps to the column LastScheduledScanTime;
                    // the extra 'd' exists only in the column name, so raw SQL and LINQ each need
                    // their own spelling.
                    b.Property<DateTime>("LastScheduleScanTime")
                        .HasColumnType("TEXT")
                        .HasColumnName("LastScheduledScanTime");

                    b.HasKey("ID");

                    b.ToTable("StatisticalTelemetryCumulativeValues", (string)null);
                });

            // Telemetry tuning values as non-null int columns; the HasData call below seeds one
            // row under a fixed ID, so the table already holds that row once the database has been
            // migrated.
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

                    // Seed data is tied to its fixed ID: changing a seeded value in the model
                    // configuration, for example StoredEventMaxAgeDays from 30 to 14, makes the
                    // next added migration update this one row instead of inserting a second one.
                    // Such an update sets the seeded columns again, so it also overwrites any
                    // value the application has saved in that row since.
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

            // Holds only a Guid key and a single AreNotificationsViewed flag per row.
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

            // Interval is a TimeSpan and NextDisplayTime a DateTime, both in TEXT columns.
            // NotificationType is a plain int with no unique index, so more than one settings row
            // per type is possible.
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

            // No HasColumnName is set here, so columns keep their property names. Application and
            // Location are required, so both must be non-null on save, and the int key is assigned
            // by the database on insert.
            modelBuilder.Entity("PelvaZo.Services.Dto.NotificationSuppressionApp", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Application")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Location")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("NotificationType")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("NotificationSuppressionApps", (string)null);
                });

            // Base type of the notification hierarchy; every subtype declared further down shares
            // this Notifications table. The string ID is not generated, so code adding a
            // notification has to set it, and reusing an ID already stored fails on the primary
            // key.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RawNotification", b =>
                {
                    b.Property<string>("ID")
                        .HasColumnType("TEXT")
                        .HasColumnName("ID");

                    // Discriminator is required and capped at 55 characters. The longest value
                    // used in this model, RtpActionPromptedBlockedDriverNotification, has 42
                    // characters, so a new subtype name must stay within 55 to fit.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(55)
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsRead")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsRead");

                    b.Property<int>("NotificationType")
                        .HasColumnType("INTEGER")
                        .HasColumnName("NotificationType");

                    // RootTelemetry is free text available on every notification row, whatever its
                    // subtype, and stays null when not set.
                    b.Property<string>("RootTelemetry")
                        .HasColumnType("TEXT")
                        .HasColumnName("RootTelemetry");

                    b.Property<DateTime>("TimeStamp")
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeStamp");

                    b.HasKey("ID");

                    b.ToTable("Notifications", (string)null);

                    // Rows whose Discriminator is RawNotification load as the base type itself.
                    // Each subtype below sets its own value, which EF writes on insert and reads
                    // back to choose the CLR type to build.
                    b.HasDiscriminator<string>("Discriminator").HasValue("RawNotification");

                    // Table-per-hierarchy: one Notifications table carries the columns of every
                    // subtype, so a subtype's columns are nullable in the table and hold null on
                    // rows of other subtypes, even where the CLR property is a non-nullable int or
                    // bool.
                    b.UseTphMappingStrategy();
                });

            // Settings keyed by a Guid, each with an Enabled flag, an int Type and an optional
            // text Value. No index makes Type unique, so several rows may share one Type.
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

            // The key is ThreadId, a string with no value generation, so callers choose it, and
            // adding a second thread under an existing ThreadId fails on the key. ChatThreadJson
            // is required and holds the thread as text that EF does not interpret.
            modelBuilder.Entity("PelvaZo.Services.Dto.ScamGuard.ScamGuardChatThreadHistory", b =>
                {
                    b.Property<string>("ThreadId")
                        .HasColumnType("TEXT");

                    b.Property<string>("ChatThreadJson")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("ThreadId");

                    b.ToTable("ScamGuardChatThreadHistory", (string)null);
                });

            // Every window field is nullable, so null means no value has been saved yet. The four
            // doubles use the REAL store type, and WindowMaximized is a nullable bool in an
            // INTEGER column.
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

            // ValueGeneratedOnUpdateSometimes marks a property whose column is shared with a
            // sibling subtype in the same table. DetectionId, ObjectName and ThreatName here reuse
            // columns of the same names in other notification subtypes, so each column holds the
            // value of whichever subtype wrote the row. Every property carrying this marker in the
            // method has at least one sibling mapped to the same column name.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.ArwThreatNotification", b =>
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

                    b.Property<string>("ThreatName")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ThreatName");

                    b.HasDiscriminator().HasValue("ArwThreatNotification");
                });

            // TimeRemaining shares its column with LicenseExpiredNotification, hence the marker;
            // both subtypes store a TimeSpan as TEXT there.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.AutoRenewalFailedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<TimeSpan>("TimeRemaining")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("TimeRemaining");

                    b.HasDiscriminator().HasValue("AutoRenewalFailedNotification");
                });

            // AppDisplayName, BlockedFileName, LayerText, ProtectionTechnique and Url belong to
            // this subtype alone and carry no sharing marker, while DetectionId reuses the column
            // shared with the threat and website subtypes.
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

            // ShreddedSizeBytes is a long, so totals beyond 2,147,483,647 fit; the two file counts
            // are ints, and ShredderStatus is a plain int column. None of these four columns is
            // shared with another subtype.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.FileShredderNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("ShreddedFileCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ShreddedFileCount");

                    b.Property<long>("ShreddedSizeBytes")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ShreddedSizeBytes");

                    b.Property<int>("ShredderStatus")
                        .HasColumnType("INTEGER")
                        .HasColumnName("ShredderStatus");

                    b.Property<int>("TotalFileCount")
                        .HasColumnType("INTEGER")
                        .HasColumnName("TotalFileCount");

                    b.HasDiscriminator().HasValue("FileShredderNotification");
                });

            // Audience, Campaign, Content and Type have no HasColumnName, so their columns take
            // the property names; no other subtype uses those names, so they stay unshared.
            // ExperimentId and Variant are shared with the LicenseExpired, SecurityAdvisor and
            // TrialLifecycle notifications, and TargetId is an int column of this subtype alone.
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

                    b.Property<string>("ExperimentId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ExperimentId");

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

            // Mixes the unshared flags AutoRenewEnabled and IsTrial with TimeRemaining,
            // ExperimentId and Variant, whose columns other subtypes also use.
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

            // Subtypes with no properties of their own, like this one, differ from the base only
            // by their Discriminator value, and all subtype columns are null on their rows.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MassUnquarantineCompletedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("MassUnquarantineCompletedNotification");
                });

            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.MonthlySummaryNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.HasDiscriminator().HasValue("MonthlySummaryNotification");
                });

            // MessageId is uint here and in RtpActionPromptedNotification but ulong in the Amsi
            // and BlockedDriver prompt subtypes, all in one MessageId column. A value above
            // 4,294,967,295 written through a ulong property would not fit a uint property, so
            // each row has to load as the subtype that wrote it, which the discriminator ensures.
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

            // FirewallAction and FirewallDirection are plain int columns, and Name and Program are
            // text columns used by this subtype only.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.OutgoingConnectionBlockedNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<int>("FirewallAction")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FirewallAction");

                    b.Property<int>("FirewallDirection")
                        .HasColumnType("INTEGER")
                        .HasColumnName("FirewallDirection");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT")
                        .HasColumnName("Name");

                    b.Property<string>("Program")
                        .HasColumnType("TEXT")
                        .HasColumnName("Program");

                    b.HasDiscriminator().HasValue("OutgoingConnectionBlockedNotification");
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

            // IsSnoozable is this subtype's only column; rows of every other subtype hold null
            // there.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RebootNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("IsSnoozable")
                        .HasColumnType("INTEGER")
                        .HasColumnName("IsSnoozable");

                    b.HasDiscriminator().HasValue("RebootNotification");
                });

            // The richest prompt subtype: all eight of its properties are shared with at least one
            // sibling, so it has no column of its own. PromptOptions is shared only with
            // RtpActionPromptedBlockedDriverNotification.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.RtpActionPromptedAmsiNotification", b =>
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

                    b.HasDiscriminator().HasValue("RtpActionPromptedAmsiNotification");
                });

            // Same eight properties and column names as the Amsi prompt subtype above; only the
            // Discriminator value tells their rows apart in the table.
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

            // Uses a subset of the prompt fields, without EventParameters, PromptOptions or
            // ThreatType, so those columns are null on its rows.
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

            // The threat subtypes carry DetectionId where the prompt subtypes carry MessageId and
            // PromptOptions; this Amsi variant and the BlockedDriver one also carry
            // EventParameters and ThreatType.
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

            // Identical in shape to RtpThreatAmsiNotification, so the discriminator alone
            // separates the two kinds of row.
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

            // The plain threat subtype leaves EventParameters and ThreatType null, holding only
            // DetectionId, ObjectName, RuleId, ThreatId and ThreatName.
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

            // Three bool columns of its own: AutoClean, HasDetections and PupOrPumOnly, which read
            // null on the rows of every other subtype.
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

            // Only the shared ExperimentId and Variant columns, no column of its own.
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

            // DisplayWhenUiVisible is the single bool column this subtype adds to the shared
            // table.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.SupportToolNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<bool>("DisplayWhenUiVisible")
                        .HasColumnType("INTEGER")
                        .HasColumnName("DisplayWhenUiVisible");

                    b.HasDiscriminator().HasValue("SupportToolNotification");
                });

            // LifecycleNotificationType is an int column of this subtype alone, while ExperimentId
            // and Variant are shared with the other experiment-carrying subtypes.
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

            // AutoConnectReason here and ConnectionState in the next subtype are plain int
            // columns, each used by a single subtype.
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

            // ProcessPath is shared with WebsiteBlockedNotification. Value has no HasColumnName
            // and is stored in a column named Value; no other subtype in this table uses that
            // name.
            modelBuilder.Entity("PelvaZo.Services.Dto.Notifications.WebcamAccessNotification", b =>
                {
                    b.HasBaseType("PelvaZo.Services.Dto.Notifications.RawNotification");

                    b.Property<string>("ProcessPath")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("TEXT")
                        .HasColumnName("ProcessPath");

                    b.Property<string>("Value")
                        .HasColumnType("TEXT");

                    b.HasDiscriminator().HasValue("WebcamAccessNotification");
                });

            // Direction, Disposition and ReportOnly are bools and Port and ThreatCategory ints,
            // all unique to this subtype; DetectionId and ProcessPath reuse columns shared with
            // other subtypes.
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
                        .ValueGeneratedOnUpdateSometimes()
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

            // The relationship is required and cascades: deleting an app removes its events too,
            // so an app with three events takes four rows with it. Because WebcamAccessAppId is
            // required, an event cannot be saved without an existing app.
            modelBuilder.Entity("PelvaZo.Core.Models.WebcamAccessEvent", b =>
                {
                    b.HasOne("PelvaZo.Core.Models.WebcamAccessApp", "WebcamAccessApp")
                        .WithMany("AccessEvents")
                        .HasForeignKey("WebcamAccessAppId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Exposes the app from each event; the inverse collection AccessEvents is
                    // declared on WebcamAccessApp at the end of the method.
                    b.Navigation("WebcamAccessApp");
                });

            // Each of the 24 OwnsOne calls below maps an AdvisorItemState into the AdvisorHistory
            // table itself, so every item state lives on the history row rather than in a table of
            // its own. Each adds an Ignored bool and a State int, named by EF's owned-type
            // convention as navigation_property, for example Firewall_Ignored and Firewall_State.
            modelBuilder.Entity("PelvaZo.Services.Dto.Models.AdvisorHistory", b =>
                {
                    // AdvisorHistoryID is both the owned type's key and its foreign key to the
                    // owner. Since owner and state share the table, it maps onto the owner's ID
                    // column, so an item state has no identity apart from its history row.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "AntiVirusPrograms", b1 =>
                        {
                            b1.Property<Guid>("AdvisorHistoryID")
                                .HasColumnType("TEXT");

                            b1.Property<bool>("Ignored")
                                .HasColumnType("INTEGER");

                            b1.Property<int>("State")
                                .HasColumnType("INTEGER");

                            b1.HasKey("AdvisorHistoryID");

                            // ToTable names the owner's own table, which is what places these
                            // columns on AdvisorHistory rows instead of a separate table.
                            b1.ToTable("AdvisorHistory");

                            // WithOwner links back through the same AdvisorHistoryID, so the
                            // state's lifetime is its history row's: deleting the row removes the
                            // state with it.
                            b1.WithOwner()
                                .HasForeignKey("AdvisorHistoryID");
                        });

                    // BrowserGuard here names only the navigation and its column prefix; it is
                    // unrelated to the BrowserGuard table that holds BrowserGuardDetectionCount
                    // rows.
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

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "MonthlyScan", b1 =>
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

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "RemoteDesktopPrograms", b1 =>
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

                    // WebcamMonitoring and WebcamMonitoringEnable, declared next, are separate
                    // navigations with separate column pairs, even though their names share a
                    // prefix.
                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "WebcamMonitoring", b1 =>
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

                    b.OwnsOne("PelvaZo.Services.Dto.Models.AdvisorItemState", "WebcamMonitoringEnable", b1 =>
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

                    // All 24 navigations are required, so their 48 columns are non-null, and every
                    // AdvisorHistory row must be saved with each item state set; a history entry
                    // missing, for example, its Wifi state is rejected.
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

                    b.Navigation("MonthlyScan")
                        .IsRequired();

                    b.Navigation("RansomwareProtection")
                        .IsRequired();

                    b.Navigation("RecentScans")
                        .IsRequired();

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

                    b.Navigation("WebcamMonitoring")
                        .IsRequired();

                    b.Navigation("WebcamMonitoringEnable")
                        .IsRequired();

                    b.Navigation("Wifi")
                        .IsRequired();

                    b.Navigation("WindowsPrivacySettings")
                        .IsRequired();

                    b.Navigation("WindowsUpdates")
                        .IsRequired();
                });

            // Closes the one-to-many link configured above: AccessEvents is the collection side on
            // the app, and loading it brings in that app's events.
            modelBuilder.Entity("PelvaZo.Core.Models.WebcamAccessApp", b =>
                {
                    b.Navigation("AccessEvents");
                });
#pragma warning restore 612, 618
        }
    }
}
