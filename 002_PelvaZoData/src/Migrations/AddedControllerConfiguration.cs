/*
 * Creates the ControllerConfigurationStates table when applied and drops it when rolled back, so
 * Up and Down exactly undo each other.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddedControllerConfiguration : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every column is non-nullable; the Guid key is stored as TEXT and the bool flags as
            // INTEGER, matching the model built in the designer partial.
            migrationBuilder.CreateTable(
                name: "ControllerConfigurationStates",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    Type = table.Column<int>(type: "INTEGER", nullable: false),
                    Initialized = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsLicensed = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // The key is on ID alone, so two rows cannot share the same Guid.
                    table.PrimaryKey("PK_ControllerConfigurationStates", x => x.ID);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table discards all stored rows; applying Up again starts with an empty
            // table.
            migrationBuilder.DropTable(
                name: "ControllerConfigurationStates");
        }
    }
}
