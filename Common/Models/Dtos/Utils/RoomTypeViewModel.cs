/*
 * One room type lookup row with a name and an active flag.
 */
namespace BookingApp.Common.Models.Dtos.Utils
{
    public class RoomTypeViewModel
    {
        public int RoomTypeId { get; set; }
        public string? RoomType { get; set; }
        public bool IsActive { get; set; }
    }
}
