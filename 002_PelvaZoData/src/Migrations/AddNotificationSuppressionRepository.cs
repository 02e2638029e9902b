/*
 * Entity Framework Core migration that adds a SQLite table for notification suppression entries,
 * each holding an application, a location and an integer notification type; Down reverses it by
 * dropping the table.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace PelvaZo.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddNotificationSuppressionRepository : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // All three data columns are non-null, so inserts must supply each value; Id is filled
            // by SQLite autoincrement.
            migrationBuilder.CreateTable(
                name: "NotificationSuppressionApps",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Application = table.Column<string>(type: "TEXT", nullable: false),
                    Location = table.Column<string>(type: "TEXT", nullable: false),
                    NotificationType = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the only key, so repeated application, location and type combinations
                    // are allowed.
                    table.PrimaryKey("PK_NotificationSuppressionApps", x => x.Id);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also discards every stored suppression row.
            migrationBuilder.DropTable(
                name: "NotificationSuppressionApps");
        }
    }
}
