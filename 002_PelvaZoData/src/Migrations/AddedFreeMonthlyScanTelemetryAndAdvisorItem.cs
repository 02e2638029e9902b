/*
 * Adds to the database schema the columns for the free monthly scan user property and the
 * MonthlyScan advisor item, and Down drops the same three columns.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddedFreeMonthlyScanTelemetryAndAdvisorItem : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing event rows simply read null for the new property and need no
            // default.
            migrationBuilder.AddColumn<string>(
                name: "UserProperties_FreeMonthlyScan",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // Columns are non-null, so existing history rows are filled with false and 0.
            migrationBuilder.AddColumn<bool>(
                name: "MonthlyScan_Ignored",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<int>(
                name: "MonthlyScan_State",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back discards any values stored in these columns.
            migrationBuilder.DropColumn(
                name: "UserProperties_FreeMonthlyScan",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "MonthlyScan_Ignored",
                table: "AdvisorHistory");

            migrationBuilder.DropColumn(
                name: "MonthlyScan_State",
                table: "AdvisorHistory");
        }
    }
}
