/*
 * Adds a nullable integer QuotaStatus column to the Notifications table, and removes it again when
 * the migration is reverted.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddFreeVPNBandwidthNotification : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing notification rows need no value and stay null
            // after the upgrade.
            migrationBuilder.AddColumn<int>(
                name: "QuotaStatus",
                table: "Notifications",
                type: "INTEGER",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any stored QuotaStatus values.
            migrationBuilder.DropColumn(
                name: "QuotaStatus",
                table: "Notifications");
        }
    }
}
