/*
 * Bed layout of one room: counts of double beds, single beds and washrooms, extra bed and baby cot
 * flags, and a bed type text.
 */
namespace BookingApp.Common.Models.Dtos.Room
{
    public class RoomBedViewModel
    {
        public int RoomId { get; set; }
        public int DoubleBed { get; set; }
        public int SingleBed { get; set; }
        public bool ExtraBed { get; set; }
        public bool BabyCot { get; set; }
        public int Washroom { get; set; }
        public string? BedType { get; set; }
    }
}
