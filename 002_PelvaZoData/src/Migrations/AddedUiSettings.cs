/*
 * Adds a migration that creates the UiSettings table for window size, position, maximized state
 * and device name, and drops it again on rollback.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddedUiSettings : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every column except ID is nullable, so a row can exist before any window geometry or
            // device name has been saved.
            migrationBuilder.CreateTable(
                name: "UiSettings",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    WindowMaximized = table.Column<bool>(type: "INTEGER", nullable: true),
                    WindowWidth = table.Column<double>(type: "REAL", nullable: true),
                    WindowHeight = table.Column<double>(type: "REAL", nullable: true),
                    WindowLeft = table.Column<double>(type: "REAL", nullable: true),
                    WindowTop = table.Column<double>(type: "REAL", nullable: true),
                    DeviceName = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // ID alone forms the key, with the Guid stored as TEXT.
                    table.PrimaryKey("PK_UiSettings", x => x.ID);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table discards every saved row, so rolling back loses the stored window
            // settings.
            migrationBuilder.DropTable(
                name: "UiSettings");
        }
    }
}
