/*
 * Schema migration that adds two required columns to the AdvisorHistory table in Up and drops them
 * again in Down, so applying and reverting leave the table as before.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddedAdvisorHistoryWebcamMonitoring : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows take the default false, which keeps the non-null rule valid; the bool
            // is stored in an INTEGER column.
            migrationBuilder.AddColumn<bool>(
                name: "WebcamMonitoring_Ignored",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);

            // Existing rows start with state 0.
            migrationBuilder.AddColumn<int>(
                name: "WebcamMonitoring_State",
                table: "AdvisorHistory",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards any values written since Up ran.
            migrationBuilder.DropColumn(
                name: "WebcamMonitoring_Ignored",
                table: "AdvisorHistory");

            migrationBuilder.DropColumn(
                name: "WebcamMonitoring_State",
                table: "AdvisorHistory");
        }
    }
}
