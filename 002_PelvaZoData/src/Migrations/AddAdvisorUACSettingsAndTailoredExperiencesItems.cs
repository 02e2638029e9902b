/*
 * Adds and removes the columns that hold two more advisor items in the AdvisorHistory table. Up
 * adds an Ignored flag and a State integer for TailoredExperiences and for UACSettings, and Down
 * drops the same four columns.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddAdvisorUACSettingsAndTailoredExperiencesItems : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is NOT NULL, so existing rows need a default. False marks every earlier
            // history row as not ignored for this item.
            migrationBuilder.AddColumn<bool>(
                name: "TailoredExperiences_Ignored",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            // Existing rows receive State 0.
            migrationBuilder.AddColumn<int>(
                name: "TailoredExperiences_State",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);

            // UACSettings gets the same Ignored and State pair, with the same defaults for
            // existing rows.
            migrationBuilder.AddColumn<bool>(
                name: "UACSettings_Ignored",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<int>(
                name: "UACSettings_State",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping these columns discards every recorded Ignored and State value for both
            // items, so rolling back and then reapplying restores only the defaults.
            migrationBuilder.DropColumn(
                name: "TailoredExperiences_Ignored",
                table: "AdvisorHistory");

            migrationBuilder.DropColumn(
                name: "TailoredExperiences_State",
                table: "AdvisorHistory");

            migrationBuilder.DropColumn(
                name: "UACSettings_Ignored",
                table: "AdvisorHistory");

            migrationBuilder.DropColumn(
                name: "UACSettings_State",
                table: "AdvisorHistory");
        }
    }
}
