/*
 * Schema migration that adds two telemetry tables, storing dates, times and Guids as TEXT: one row
 * per day of aggregate counts, and a single row of running totals. Up seeds that single row so it
 * exists from the start, and Down removes both tables.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    public partial class AddingStatisticalTelemetry : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "StatisticalTelemetryAggregateEntries",
                columns: table => new
                {
                    Date = table.Column<DateOnly>(type: "TEXT", nullable: false),
                    ManualScansCount = table.Column<int>(type: "INTEGER", nullable: false),
                    Id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Keyed by Date rather than Id, so at most one aggregate row can exist per
                    // day; a second insert for the same date fails on the primary key.
                    table.PrimaryKey("PK_StatisticalTelemetryAggregateEntries", x => x.Date);
                });

            migrationBuilder.CreateTable(
                name: "StatisticalTelemetryCumulativeValues",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    LastManualScanTime = table.Column<DateTime>(type: "TEXT", nullable: false),
                    TrustedAdvisorIssuesResolvedCount = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_StatisticalTelemetryCumulativeValues", x => x.ID);
                });

            // Seeds the one cumulative row with a fixed ID, a year-one timestamp and a zero count,
            // so rolling back and re-applying recreates the same ID.
            migrationBuilder.InsertData(
                table: "StatisticalTelemetryCumulativeValues",
                columns: new[] { "ID", "LastManualScanTime", "TrustedAdvisorIssuesResolvedCount" },
                values: new object[] { new Guid("9b0ef21b-dba6-4279-a462-0390c36dc226"), new DateTime(1, 1, 1, 7, 0, 0, 0, DateTimeKind.Utc), 0 });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping both tables also discards the seeded row and all collected telemetry.
            migrationBuilder.DropTable(
                name: "StatisticalTelemetryAggregateEntries");

            migrationBuilder.DropTable(
                name: "StatisticalTelemetryCumulativeValues");
        }
    }
}
