/*
 * Adds eight columns when applied and drops the same eight when rolled back, so the two methods
 * must list the same names and tables. Two nullable text columns go on AmplitudeEvents, and three
 * pairs of Ignored and State columns go on AdvisorHistory.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddNewAdvisorItems : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both AmplitudeEvents columns are nullable text with no default, so rows that already
            // exist hold null in them after Up.
            migrationBuilder.AddColumn<string>(
                name: "EventProperties_DaysRemaining",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "EventProperties_Duration",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // Each Ignored flag is a bool stored as INTEGER and cannot be null, so the default is
            // needed to fill rows that already exist; they end up holding false, stored as 0.
            migrationBuilder.AddColumn<bool>(
                name: "AdsLockScreen_Ignored",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            // Each State column is a non-null int, and rows that already exist get 0 through the
            // default; the same pattern repeats for the AdsStartMenu and WindowsAdvertisingID
            // pairs below.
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

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down drops every column that Up added and nothing else, and any values written to
            // these columns after Up are lost.
            migrationBuilder.DropColumn(
                name: "EventProperties_DaysRemaining",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "EventProperties_Duration",
                table: "AmplitudeEvents");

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
                name: "WindowsAdvertisingID_Ignored",
                table: "AdvisorHistory");

            // The columns do not depend on each other, so the order of the drops does not matter.
            migrationBuilder.DropColumn(
                name: "WindowsAdvertisingID_State",
                table: "AdvisorHistory");
        }
    }
}
