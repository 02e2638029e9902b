/*
 * Adds four nullable Iris columns to the Notifications table: three TEXT and one INTEGER. Down
 * drops the same four, so running Up then Down restores the earlier table shape but loses any
 * values stored in them.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddIrisInformationToLicenseExpiredNotification : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, rows already in Notifications get null, and no
            // default value is needed.
            migrationBuilder.AddColumn<string>(
                name: "IrisAudience",
                table: "Notifications",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "IrisCampaign",
                table: "Notifications",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "IrisContent",
                table: "Notifications",
                type: "TEXT",
                nullable: true);

            // This column is mapped to int, not string, but is still nullable, so existing rows
            // carry no message id.
            migrationBuilder.AddColumn<int>(
                name: "IrisMessageId",
                table: "Notifications",
                type: "INTEGER",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards any Iris data written since Up ran.
            migrationBuilder.DropColumn(
                name: "IrisAudience",
                table: "Notifications");

            migrationBuilder.DropColumn(
                name: "IrisCampaign",
                table: "Notifications");

            migrationBuilder.DropColumn(
                name: "IrisContent",
                table: "Notifications");

            migrationBuilder.DropColumn(
                name: "IrisMessageId",
                table: "Notifications");
        }
    }
}
