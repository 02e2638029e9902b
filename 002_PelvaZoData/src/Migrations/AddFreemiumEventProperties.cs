/*
 * Adds four nullable boolean columns to the AmplitudeEvents table, and Down removes them again.
 * The columns belong to the owned UserProperties and EventProperties types, which the model maps
 * into their owner's table, so each column name is prefixed with the owned navigation's name. The
 * target model recorded for this migration declares these properties as bool?, which matches the
 * nullable columns.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddFreemiumEventProperties : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The columns are nullable, so rows already stored get NULL and need no default value;
            // booleans are stored as INTEGER.
            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_IsAuthorized",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_IsEligibleToActivateOtherDevices",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "UserProperties_IsEligibleToBuyAdditionalSeats",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "EventProperties_DefaultSubscriptionAvailable",
                table: "AmplitudeEvents",
                type: "INTEGER",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops the same four columns that Up adds, and any values stored in them are lost.
            migrationBuilder.DropColumn(
                name: "UserProperties_IsAuthorized",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_IsEligibleToActivateOtherDevices",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_IsEligibleToBuyAdditionalSeats",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "EventProperties_DefaultSubscriptionAvailable",
                table: "AmplitudeEvents");
        }
    }
}
