/*
 * Reshapes the AdvisorHistory table so four separate advisor item states are replaced by one
 * WindowsPrivacySettings item. Each item is stored as an owned state with an Ignored flag and a
 * State integer, so it maps to a pair of columns in the owner's table. Up drops the eight columns
 * of the removed items and adds the two new ones, and Down does the reverse. Neither direction
 * carries values across, so after a roll forward or back the affected columns hold only their
 * defaults.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class ReplaceAdvisorItemsWithWindowsPrivacySettingsItem : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping these columns discards their stored values for every existing row, and
            // nothing is copied into the new item first.
            migrationBuilder.DropColumn(
                name: "AdsLockScreen_Ignored",
                table: "AdvisorHistory");

            migrationBuilder.DropColumn(
                name: "AdsLockScreen_State",
                table: "AdvisorHistory");

            migrationBuilder.DropColumn(
                name: "AdsStartMenu_Ignored",
                table: "AdvisorHistory");

            migrationBuilder.DropColumn(
                name: "AdsStartMenu_State",
                table: "AdvisorHistory");

            migrationBuilder.DropColumn(
                name: "TailoredExperiences_Ignored",
                table: "AdvisorHistory");

            migrationBuilder.DropColumn(
                name: "TailoredExperiences_State",
                table: "AdvisorHistory");

            migrationBuilder.DropColumn(
                name: "WindowsAdvertisingID_Ignored",
                table: "AdvisorHistory");

            migrationBuilder.DropColumn(
                name: "WindowsAdvertisingID_State",
                table: "AdvisorHistory");

            // The owned navigation is required, so this column is non-nullable and existing rows
            // need a default; each gets false, meaning the item is not ignored.
            migrationBuilder.AddColumn<bool>(
                name: "WindowsPrivacySettings_Ignored",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            // Existing rows get State 0, the plain integer default, until the app writes a real
            // state.
            migrationBuilder.AddColumn<int>(
                name: "WindowsPrivacySettings_State",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down removes the combined item's columns first, which loses any values recorded
            // since Up ran.
            migrationBuilder.DropColumn(
                name: "WindowsPrivacySettings_Ignored",
                table: "AdvisorHistory");

            migrationBuilder.DropColumn(
                name: "WindowsPrivacySettings_State",
                table: "AdvisorHistory");

            // The restored columns come back non-nullable with false and 0 defaults, not with the
            // values Up dropped, so after a rollback every row reads the same for these four
            // items.
            migrationBuilder.AddColumn<bool>(
                name: "AdsLockScreen_Ignored",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<int>(
                name: "AdsLockScreen_State",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<bool>(
                name: "AdsStartMenu_Ignored",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<int>(
                name: "AdsStartMenu_State",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<bool>(
                name: "TailoredExperiences_Ignored",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<int>(
                name: "TailoredExperiences_State",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // Column names follow the owned-type pattern of item name, underscore, property name;
            // if a name here differs from that pattern, the model and the table no longer match.
            migrationBuilder.AddColumn<bool>(
                name: "WindowsAdvertisingID_Ignored",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<int>(
                name: "WindowsAdvertisingID_State",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }
    }
}
