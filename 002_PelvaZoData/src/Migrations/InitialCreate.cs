/*
 * Creates and removes the two tables behind the notification store: one holding a Guid key and a
 * viewed flag, and one Notifications table shared by every notification kind. Up builds both
 * tables and Down drops both, so running Down after Up leaves neither table in the database. The
 * companion designer part records the model this schema matches, in which each notification
 * subtype is told apart by the Discriminator column.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both columns are required; the Guid key is stored as TEXT and the bool as INTEGER.
            migrationBuilder.CreateTable(
                name: "NotificationCenterData",
                columns: table => new
                {
                    ID = table.Column<Guid>(type: "TEXT", nullable: false),
                    AreNotificationsViewed = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_NotificationCenterData", x => x.ID);
                });

            // All notification kinds share this single table. The base columns (TimeStamp, IsRead,
            // NotificationType, Discriminator) are non-nullable, while every subtype column is
            // nullable, because a row of one kind leaves the other kinds' columns empty. Columns
            // used by several subtypes, such as DetectionId, ThreatName or RuleId, appear only
            // once. For example, a RebootNotification row fills IsSnoozable and leaves Port null.
            migrationBuilder.CreateTable(
                name: "Notifications",
                columns: table => new
                {
                    ID = table.Column<string>(type: "TEXT", nullable: false),
                    TimeStamp = table.Column<DateTime>(type: "TEXT", nullable: false),
                    IsRead = table.Column<bool>(type: "INTEGER", nullable: false),
                    NotificationType = table.Column<int>(type: "INTEGER", nullable: false),
                    RootTelemetry = table.Column<string>(type: "TEXT", nullable: true),
                    Discriminator = table.Column<string>(type: "TEXT", nullable: false),
                    DetectionId = table.Column<string>(type: "TEXT", nullable: true),
                    ObjectName = table.Column<string>(type: "TEXT", nullable: true),
                    ThreatName = table.Column<string>(type: "TEXT", nullable: true),
                    AppDisplayName = table.Column<string>(type: "TEXT", nullable: true),
                    BlockedFileName = table.Column<string>(type: "TEXT", nullable: true),
                    LayerText = table.Column<string>(type: "TEXT", nullable: true),
                    ProtectionTechnique = table.Column<string>(type: "TEXT", nullable: true),
                    Url = table.Column<string>(type: "TEXT", nullable: true),
                    TimeRemaining = table.Column<TimeSpan>(type: "TEXT", nullable: true),
                    IsTrial = table.Column<bool>(type: "INTEGER", nullable: true),
                    MessageId = table.Column<uint>(type: "INTEGER", nullable: true),
                    RuleId = table.Column<int>(type: "INTEGER", nullable: true),
                    ThreatId = table.Column<int>(type: "INTEGER", nullable: true),
                    ObjectPath = table.Column<string>(type: "TEXT", nullable: true),
                    QuarantineItemId = table.Column<string>(type: "TEXT", nullable: true),
                    AutoClean = table.Column<bool>(type: "INTEGER", nullable: true),
                    HasDetections = table.Column<bool>(type: "INTEGER", nullable: true),
                    PupOrPumOnly = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSnoozable = table.Column<bool>(type: "INTEGER", nullable: true),
                    DisplayWhenUiVisible = table.Column<bool>(type: "INTEGER", nullable: true),
                    AutoConnectReason = table.Column<int>(type: "INTEGER", nullable: true),
                    ConnectionState = table.Column<int>(type: "INTEGER", nullable: true),
                    Direction = table.Column<bool>(type: "INTEGER", nullable: true),
                    BlockListName = table.Column<string>(type: "TEXT", nullable: true),
                    Domain = table.Column<string>(type: "TEXT", nullable: true),
                    IpAddress = table.Column<string>(type: "TEXT", nullable: true),
                    Port = table.Column<int>(type: "INTEGER", nullable: true),
                    ProcessPath = table.Column<string>(type: "TEXT", nullable: true),
                    Disposition = table.Column<bool>(type: "INTEGER", nullable: true),
                    ReportOnly = table.Column<bool>(type: "INTEGER", nullable: true),
                    ThreatCategory = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // In the model this string key has no value generation, unlike the Guid key
                    // above, so callers must set ID themselves; inserting a second row with the
                    // same ID fails on this key.
                    table.PrimaryKey("PK_Notifications", x => x.ID);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The tables have no foreign key between them, so they can be dropped in either order.
            // Dropping them deletes all stored notification data.
            migrationBuilder.DropTable(
                name: "NotificationCenterData");

            // Removes every notification row of every kind at once, since all kinds live in this
            // one table.
            migrationBuilder.DropTable(
                name: "Notifications");
        }
    }
}
