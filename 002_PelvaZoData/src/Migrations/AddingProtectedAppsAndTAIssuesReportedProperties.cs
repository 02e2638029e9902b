/*
 * Adds the non-null integer column TrustedAdvisorIssuesReportedCount to
 * StatisticalTelemetryAggregateEntries on upgrade and drops it on rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddingProtectedAppsAndTAIssuesReportedProperties : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // SQLite cannot add a NOT NULL column without a default, so existing rows get 0.
            migrationBuilder.AddColumn<int>(
                name: "TrustedAdvisorIssuesReportedCount",
                table: "StatisticalTelemetryAggregateEntries",
                type: "INTEGER",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back discards every stored count in this column.
            migrationBuilder.DropColumn(
                name: "TrustedAdvisorIssuesReportedCount",
                table: "StatisticalTelemetryAggregateEntries");
        }
    }
}
