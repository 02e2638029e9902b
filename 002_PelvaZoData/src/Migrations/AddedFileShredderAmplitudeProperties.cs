/*
 * Up adds three nullable columns to AmplitudeEvents for the owned event-properties fields
 * FilesNumber, ShredErrors and TotalSize, and Down drops the same three, so each method undoes the
 * other.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddedFileShredderAmplitudeProperties : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so rows written before this step keep NULL and need no default; the
            // EventProperties_ prefix comes from the owned type being stored in the
            // AmplitudeEvents table.
            migrationBuilder.AddColumn<int>(
                name: "EventProperties_FilesNumber",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "EventProperties_ShredErrors",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // A long also maps to SQLite INTEGER, which holds 64-bit values.
            migrationBuilder.AddColumn<long>(
                name: "EventProperties_TotalSize",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Any values already stored in these columns are lost when they are dropped.
            migrationBuilder.DropColumn(
                name: "EventProperties_FilesNumber",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "EventProperties_ShredErrors",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "EventProperties_TotalSize",
                table: "AmplitudeEvents");
        }
    }
}
