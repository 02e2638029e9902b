/*
 * Moves the schema forward one step and back again. Up replaces the single seeded
 * TelemetrySettings row with a row under a new key, keeping every setting value, and adds a
 * NotificationSettings table. Down undoes these steps in reverse order.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddedNotificationSettings : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old row is removed first so the table does not keep both seeds once the new one
            // is inserted.
            migrationBuilder.DeleteData(
                table: "TelemetrySettings",
                keyColumn: "ID",
                keyValue: new Guid("ceaea4bc-ce6f-43dc-b105-2352c902e73f"));

            // Every column is non-nullable; Interval and NextDisplayTime are stored as TEXT,
            // matching the target model.
            migrationBuilder.CreateTable(
                name: "NotificationSettings",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    Enabled = table.Column<bool>(type: "INTEGER", nullable: false),
                    NotificationType = table.Column<int>(type: "INTEGER", nullable: false),
                    Interval = table.Column<TimeSpan>(type: "TEXT", nullable: false),
                    NextDisplayTime = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_NotificationSettings", x => x.ID);
                });

            // Values match the columns array by position, e.g. BatchTimerIntervalMinutes = 5,
            // RequestMaxBatchCount = 2000, RequestMaxBatchSizeMB = 19. This row matches the
            // HasData seed in the target model.
            migrationBuilder.InsertData(
                table: "TelemetrySettings",
                columns: new[] { "ID", "BatchTimerIntervalMinutes", "RequestMaxBatchCount", "RequestMaxBatchSizeMB", "RequestMaxRetryAttempts", "RequestRetryIntervalSeconds", "RequestTimeoutSeconds", "StoredEventMaxAgeDays" },
                values: new object[] { new Guid("4115d38e-f04b-43b1-9ed7-2deddf21be9e"), 5, 2000, 19, 5, 1, 30, 30 });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Any NotificationSettings rows saved since Up ran are lost here.
            migrationBuilder.DropTable(
                name: "NotificationSettings");

            migrationBuilder.DeleteData(
                table: "TelemetrySettings",
                keyColumn: "ID",
                keyValue: new Guid("4115d38e-f04b-43b1-9ed7-2deddf21be9e"));

            // Restores the row under its old key, after the new-key row has been deleted.
            migrationBuilder.InsertData(
                table: "TelemetrySettings",
                columns: new[] { "ID", "BatchTimerIntervalMinutes", "RequestMaxBatchCount", "RequestMaxBatchSizeMB", "RequestMaxRetryAttempts", "RequestRetryIntervalSeconds", "RequestTimeoutSeconds", "StoredEventMaxAgeDays" },
                values: new object[] { new Guid("ceaea4bc-ce6f-43dc-b105-2352c902e73f"), 5, 2000, 19, 5, 1, 30, 30 });
        }
    }
}
