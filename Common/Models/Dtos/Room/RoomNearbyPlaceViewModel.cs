/*
 * One named place near a room, keyed by NearyId, with its distance as a decimal.
 */
namespace BookingApp.Common.Models.Dtos.Room
{
    public class RoomNearbyPlaceViewModel
    {
        public int NearyId { get; set; }
        public int RoomId { get; set; }
        public string? PlaceName { get; set; }
        public decimal Distance { get; set; }
    }
}
