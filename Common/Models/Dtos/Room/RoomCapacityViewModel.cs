/*
 * Gives how many adults, children and infants one room takes, keyed by room id.
 */
namespace BookingApp.Common.Models.Dtos.Room
{
    public class RoomCapacityViewModel
    {
        public int RoomId { get; set; }
        public int Adult { get; set; }
        public int Children { get; set; }
        public int Infant { get; set; }
    }
}
