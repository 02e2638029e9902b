/*
 * Schema migration that adds three nullable columns to the Notifications and AmplitudeEvents
 * tables in Up and drops exactly those columns in Down, so rolling back restores the earlier
 * schema.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddWebcamAccessNotificationAmplitudeEventUserProperties : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so rows already in the table need no default value and read back as null.
            migrationBuilder.AddColumn<string>(
                name: "Value",
                table: "Notifications",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "EventProperties_Value",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // A nullable bool stored in an INTEGER column, so existing event rows hold null rather
            // than false.
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsNotificationWebcamAccess",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping these columns discards any data written to them since Up ran.
            migrationBuilder.DropColumn(
                name: "Value",
                table: "Notifications");

            migrationBuilder.DropColumn(
                name: "EventProperties_Value",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationWebcamAccess",
                table: "AmplitudeEvents");
        }
    }
}
