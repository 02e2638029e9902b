/*
 * Adds four nullable text columns to the AmplitudeEvents table, a UserId column and three columns
 * with the UserProperties_ prefix, and drops the same four columns when the migration is rolled
 * back.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddOneExperienceAmplitudeProperties : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each column is nullable, so rows already in the table get null here and no default
            // value is needed for the schema change to succeed.
            migrationBuilder.AddColumn<string>(
                name: "UserId",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            // The three UserProperties_ columns use the same TEXT type and nullable setting as
            // UserId.
            migrationBuilder.AddColumn<string>(
                name: "UserProperties_AuthorizationTokenStatus",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "UserProperties_PremiumOwnership",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "UserProperties_PrivacyOwnership",
                table: "AmplitudeEvents",
                type: "TEXT",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down drops exactly the columns Up added, which returns the table to its earlier
            // shape; any values stored in them are lost.
            migrationBuilder.DropColumn(
                name: "UserId",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_AuthorizationTokenStatus",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_PremiumOwnership",
                table: "AmplitudeEvents");

            migrationBuilder.DropColumn(
                name: "UserProperties_PrivacyOwnership",
                table: "AmplitudeEvents");
        }
    }
}
