/*
 * Adds a required owner column to the room table, fills it from each room's creator, indexes it
 * and ties it to users with cascading deletes. Down undoes these steps in reverse order.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace BookingApp.Data.Migrations
{
    /// <inheritdoc />
    public partial class GalleryAdded : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rooms get their creator as owner, so the foreign key added below finds a
            // user for each of them.
            migrationBuilder.AddColumn<int>(
                name: "owner_id",
                table: "R_Room",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // This must run before AddForeignKey, or the constraint would be checked against the
            // default 0 in every existing row.
            migrationBuilder.Sql("UPDATE R_Room SET owner_id = created_by");

            // The index lets owner lookups, including the cascade below, find a user's rooms
            // without scanning the table.
            migrationBuilder.CreateIndex(
                name: "IX_R_Room_owner_id",
                table: "R_Room",
                column: "owner_id");

            // With Cascade, deleting a user also deletes every room they own.
            migrationBuilder.AddForeignKey(
                name: "FK_R_Room_U_User",
                table: "R_Room",
                column: "owner_id",
                principalTable: "U_User",
                principalColumn: "user_id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint and index depend on owner_id, so they are dropped before the column.
            migrationBuilder.DropForeignKey(
                name: "FK_R_Room_U_User",
                table: "R_Room");

            migrationBuilder.DropIndex(
                name: "IX_R_Room_owner_id",
                table: "R_Room");

            migrationBuilder.DropColumn(
                name: "owner_id",
                table: "R_Room");
        }
    }
}
