/*
 * Adds one nullable boolean column, UserProperties_SettingsScanUsbsEnabled, to AmplitudeEvents,
 * and Down drops it again. Its ID sorts after AddingTelemetrySettings, so it applies after those
 * columns exist.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250226210052_M126")]
    public partial class M126 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A nullable INTEGER like the other settings columns, so existing events read NULL.
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_SettingsScanUsbsEnabled",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "UserProperties_SettingsScanUsbsEnabled",
                table: "AmplitudeEvents");
        }
    }
}
