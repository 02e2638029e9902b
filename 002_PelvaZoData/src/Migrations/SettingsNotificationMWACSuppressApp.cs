/*
 * Entity Framework Core migration that adds a nullable boolean user-property column to the
 * AmplitudeEvents table in Up and drops it again in Down.
 */
using PelvaZo.Core.Models;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Dto.Models;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    public partial class SettingsNotificationMWACSuppressApp : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows get null instead of needing a default; the bool is stored
            // as INTEGER.
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsNotificationMWACSuppressApp",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back discards any values already written to this column.
            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsNotificationMWACSuppressApp",
                table: "AmplitudeEvents");
        }
    }
}
