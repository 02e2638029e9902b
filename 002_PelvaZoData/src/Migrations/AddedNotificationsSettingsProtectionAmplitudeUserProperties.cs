/*
 * Reshapes the notification-setting user property columns of the AmplitudeEvents table. Up renames
 * four existing columns in place, so their stored values stay under the new names, and adds four
 * nullable boolean columns. Down reverses this: it first drops the four added columns, losing what
 * they held, then renames the four columns back.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddedNotificationsSettingsProtectionAmplitudeUserProperties : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A rename keeps each row's value and type: a row holding true under the old name
            // reads true under UserProperties_SettingsNotificationVPN afterwards, with nothing
            // copied or converted.
            migrationBuilder.RenameColumn(
                name: "UserProperties_SettingsNotificationScanNewFilesDownloadsEnabled",
                table: "AmplitudeEvents",
                newName: "UserProperties_SettingsNotificationVPN");

            // No old name here equals another rename's new name, so these four renames do not
            // depend on one another and could run in any order.
            migrationBuilder.RenameColumn(
                name: "UserProperties_SettingsNotificationScanHasNotRunInInterval",
                table: "AmplitudeEvents",
                newName: "UserProperties_SettingsNotificationScanReminderDays");

            migrationBuilder.RenameColumn(
                name: "UserProperties_SettingsNotificationPopUpsEnabled",
                table: "AmplitudeEvents",
                newName: "UserProperties_SettingsNotificationScanReminderDownloads");

            migrationBuilder.RenameColumn(
                name: "UserProperties_SettingsNotificationHideWhenNoThreatsOnScanEnabled",
                table: "AmplitudeEvents",
                newName: "UserProperties_SettingsNotificationScanCompleteNoThreats");

            // Each added column is nullable, so rows already in the table get NULL and no default
            // value is needed; the bool is stored as an INTEGER column.
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsNotificationAEThreatBlocked",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsNotificationARWAutoQuarantined",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsNotificationNotificationMWACThreatBlocked",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsNotificationRTPAutoQuarantined",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Any values written into these four columns since Up ran are discarded here; applying
            // Up again recreates them with NULL in every row.
            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationAEThreatBlocked",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationARWAutoQuarantined",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationNotificationMWACThreatBlocked",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationRTPAutoQuarantined",
                table: "AmplitudeEvents");

            // Each rename maps one of Up's new names back to its old name; the order differs from
            // Up, which is harmless because the names never collide.
            migrationBuilder.RenameColumn(
                name: "UserProperties_SettingsNotificationVPN",
                table: "AmplitudeEvents",
                newName: "UserProperties_SettingsNotificationScanNewFilesDownloadsEnabled");

            migrationBuilder.RenameColumn(
                name: "UserProperties_SettingsNotificationScanReminderDownloads",
                table: "AmplitudeEvents",
                newName: "UserProperties_SettingsNotificationPopUpsEnabled");

            migrationBuilder.RenameColumn(
                name: "UserProperties_SettingsNotificationScanReminderDays",
                table: "AmplitudeEvents",
                newName: "UserProperties_SettingsNotificationScanHasNotRunInInterval");

            // After this rename the table's columns match what they were before Up, as far as this
            // migration's changes go, with the renamed columns' values kept.
            migrationBuilder.RenameColumn(
                name: "UserProperties_SettingsNotificationScanCompleteNoThreats",
                table: "AmplitudeEvents",
                newName: "UserProperties_SettingsNotificationHideWhenNoThreatsOnScanEnabled");
        }
    }
}
