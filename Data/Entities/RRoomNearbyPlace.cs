/*
 * Records a named place near a room and its distance as a decimal, linked to the room by RoomId.
 */
namespace BookingApp.Data.Entities;

public class RRoomNearbyPlace
{
    public int NearyId { get; set; }

    public int RoomId { get; set; }

    public string? PlaceName { get; set; }

    public decimal Distance { get; set; }

    public virtual RRoom Room { get; set; } = null!;
}
