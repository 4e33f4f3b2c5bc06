/*
 * Entity Framework Core migration whose Up step extends the U_User table with a
 * room_booking_percentage integer column; EF Core applies Up and Down when the database is moved
 * to or back from this migration.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace BookingApp.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddedRoomPercentageCharges : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is NOT NULL, so existing U_User rows need a value when it is added;
            // defaultValue 0 fills each of them with 0. A user's percentage therefore reads 0
            // until the value is set.
            migrationBuilder.AddColumn<int>(
                name: "room_booking_percentage",
                table: "U_User",
                type: "int",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "S_RoomType");

            migrationBuilder.DropTable(
                name: "U_Address");

            migrationBuilder.DropTable(
                name: "U_UserDetails");

            migrationBuilder.DropTable(
                name: "S_City");

            migrationBuilder.DropTable(
                name: "U_User");

            migrationBuilder.DropTable(
                name: "S_Division");

            migrationBuilder.DropTable(
                name: "S_Role");

            migrationBuilder.DropTable(
                name: "S_Province");

            migrationBuilder.DropTable(
                name: "S_Country");
        }
    }
}
