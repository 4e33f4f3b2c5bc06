using BookingApp.Data.DatabaseContexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace BookingApp.Data.Migrations
{
    [DbContext(typeof(BookingAppContext))]
    [Migration("20250114043336_AddedRoomPercentageCharges")]
    public partial class AddedRoomPercentageCharges : Migration
    {
        public AddedRoomPercentageCharges()
        {
        }
    }
}
