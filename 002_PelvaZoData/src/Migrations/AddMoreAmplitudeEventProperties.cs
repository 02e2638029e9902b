/*
 * Schema migration that adds seven nullable TEXT columns to AmplitudeEvents and replaces the
 * seeded TelemetrySettings row with one holding identical values under a new ID. Down reverses
 * both steps and restores the earlier ID. In each direction the old seed row is deleted before its
 * replacement is inserted, so after either direction this migration leaves exactly one of its two
 * seed rows in place.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddMoreAmplitudeEventProperties : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old seed row goes first. The row inserted at the end of Up carries the same
            // settings under a different key, so only the ID changes.
            migrationBuilder.DeleteData(
                table: "TelemetrySettings",
                keyColumn: "ID",
                keyValue: new Guid("4115d38e-f04b-43b1-9ed7-2deddf21be9e"));

            // Every new column is nullable, so existing event rows simply get null for each new
            // property and no default value is needed.
            migrationBuilder.AddColumn<string>(
                name: "EventProperties_Page",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "EventProperties_Reason",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "EventProperties_ScanTrigger",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "EventProperties_ScanType",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "EventProperties_ThreatsFound",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "EventProperties_ThreatsQuarantined",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "EventProperties_Url",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // Values map to the column array by position: BatchTimerIntervalMinutes 5,
            // RequestMaxBatchCount 2000, RequestMaxBatchSizeMB 19, RequestMaxRetryAttempts 5,
            // RequestRetryIntervalSeconds 1, RequestTimeoutSeconds 30, StoredEventMaxAgeDays 30.
            migrationBuilder.InsertData(
                table: "TelemetrySettings",
                columns: new[] { "ID", "BatchTimerIntervalMinutes", "RequestMaxBatchCount", "RequestMaxBatchSizeMB", "RequestMaxRetryAttempts", "RequestRetryIntervalSeconds", "RequestTimeoutSeconds", "StoredEventMaxAgeDays" },
                values: new object[] { new Guid("afce5f50-d5de-47e0-89ca-aa28294c8fea"), 5, 2000, 19, 5, 1, 30, 30 });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down first removes the row that Up inserted, which mirrors Up's delete-then-insert
            // order.
            migrationBuilder.DeleteData(
                table: "TelemetrySettings",
                keyColumn: "ID",
                keyValue: new Guid("afce5f50-d5de-47e0-89ca-aa28294c8fea"));

            // Dropping these columns discards any property values written to them since Up ran,
            // and rolling back cannot recover them.
            migrationBuilder.DropColumn(
                name: "EventProperties_Page",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "EventProperties_Reason",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "EventProperties_ScanTrigger",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "EventProperties_ScanType",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "EventProperties_ThreatsFound",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "EventProperties_ThreatsQuarantined",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "EventProperties_Url",
                table: "AmplitudeEvents");

            // Reinserts the earlier seed row with the same values as Up's row. Only the ID
            // differs.
            migrationBuilder.InsertData(
                table: "TelemetrySettings",
                columns: new[] { "ID", "BatchTimerIntervalMinutes", "RequestMaxBatchCount", "RequestMaxBatchSizeMB", "RequestMaxRetryAttempts", "RequestRetryIntervalSeconds", "RequestTimeoutSeconds", "StoredEventMaxAgeDays" },
                values: new object[] { new Guid("4115d38e-f04b-43b1-9ed7-2deddf21be9e"), 5, 2000, 19, 5, 1, 30, 30 });
        }
    }
}
