/*
 * Up creates a table of applications and a table of their webcam access events, joined by a
 * required foreign key, then indexes the events by time. Down removes both tables.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddedWebcamAccessAppAndEventsTables : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // SQLite autoincrements Id, so inserts leave it out. InstallLocation and App are
            // non-null, so a row missing either cannot be inserted.
            migrationBuilder.CreateTable(
                name: "WebcamAccessApps",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    InstallLocation = table.Column<string>(type: "TEXT", nullable: false),
                    App = table.Column<string>(type: "TEXT", nullable: false),
                    Alert = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WebcamAccessApps", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "WebcamAccessEvents",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Timestamp = table.Column<DateTime>(type: "TEXT", nullable: false),
                    WebcamAccessAppId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_WebcamAccessEvents", x => x.Id);
                    // Cascade means deleting an application row also deletes every event that
                    // references it.
                    table.ForeignKey(
                        name: "FK_WebcamAccessEvents_WebcamAccessApps_WebcamAccessAppId",
                        column: x => x.WebcamAccessAppId,
                        principalTable: "WebcamAccessApps",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Serves time-range lookups across all applications.
            migrationBuilder.CreateIndex(
                name: "IX_WebcamAccessEvents_Timestamp",
                table: "WebcamAccessEvents",
                column: "Timestamp");

            // Application id comes first, so one application's events can be found already ordered
            // by time. A filter on Timestamp alone cannot use this index, which is why the
            // single-column index above is also created.
            migrationBuilder.CreateIndex(
                name: "IX_WebcamAccessEvents_WebcamAccessAppId_Timestamp",
                table: "WebcamAccessEvents",
                columns: new[] { "WebcamAccessAppId", "Timestamp" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Events are dropped first because their foreign key refers to WebcamAccessApps.
            migrationBuilder.DropTable(
                name: "WebcamAccessEvents");

            migrationBuilder.DropTable(
                name: "WebcamAccessApps");
        }
    }
}
