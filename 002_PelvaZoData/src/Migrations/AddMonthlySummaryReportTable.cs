/*
 * Adds the MonthlySummaryReports table, which holds integer counters and a ComputedAt time for
 * each Year and Month under a GUID key. Up creates the table before its index, because the index
 * must refer to an existing table. Down reverses the migration by dropping the table.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddMonthlySummaryReportTable : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every column is NOT NULL, and the Guid key and DateTime values are stored as TEXT.
            migrationBuilder.CreateTable(
                name: "MonthlySummaryReports",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    FilesScanned = table.Column<int>(type: "INTEGER", nullable: false),
                    ItemsQuarantined = table.Column<int>(type: "INTEGER", nullable: false),
                    IssuesResolved = table.Column<int>(type: "INTEGER", nullable: false),
                    Month = table.Column<int>(type: "INTEGER", nullable: false),
                    ThreatsDetected = table.Column<int>(type: "INTEGER", nullable: false),
                    Year = table.Column<int>(type: "INTEGER", nullable: false),
                    ComputedAt = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MonthlySummaryReports", x => x.Id);
                });

            // Because the index is unique on Year plus Month, inserting a second row with the same
            // Year and Month values violates the constraint, so each month has at most one report.
            migrationBuilder.CreateIndex(
                name: "IX_MonthlySummaryReports_Year_Month",
                table: "MonthlySummaryReports",
                columns: new[] { "Year", "Month" },
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its index, so Down needs no separate DropIndex call.
            migrationBuilder.DropTable(
                name: "MonthlySummaryReports");
        }
    }
}
