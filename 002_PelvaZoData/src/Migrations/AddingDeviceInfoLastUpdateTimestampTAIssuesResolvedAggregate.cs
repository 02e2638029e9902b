/*
 * Moves the TrustedAdvisorIssuesResolvedCount integer column from the
 * StatisticalTelemetryCumulativeValues table to the per-date StatisticalTelemetryAggregateEntries
 * table, and Down moves it back. No data is copied, so each direction resets the count to 0.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddingDeviceInfoLastUpdateTimestampTAIssuesResolvedAggregate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping this column discards any stored count, because nothing carries the value
            // over to the aggregate table.
            migrationBuilder.DropColumn(
                name: "TrustedAdvisorIssuesResolvedCount",
                table: "StatisticalTelemetryCumulativeValues");

            // The column is non-nullable, so the default fills existing rows; an entry dated
            // before this migration reports 0 resolved issues.
            migrationBuilder.AddColumn<int>(
                name: "TrustedAdvisorIssuesResolvedCount",
                table: "StatisticalTelemetryAggregateEntries",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down mirrors Up, so all per-date resolved counts are lost.
            migrationBuilder.DropColumn(
                name: "TrustedAdvisorIssuesResolvedCount",
                table: "StatisticalTelemetryAggregateEntries");

            // Existing cumulative rows get the default 0.
            migrationBuilder.AddColumn<int>(
                name: "TrustedAdvisorIssuesResolvedCount",
                table: "StatisticalTelemetryCumulativeValues",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }
    }
}
