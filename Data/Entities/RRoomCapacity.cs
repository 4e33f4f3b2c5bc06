/*
 * Holds the guest limits for one room, split into adults, children and infants, linked by RoomId.
 */
namespace BookingApp.Data.Entities;

public class RRoomCapacity
{
    public int RoomId { get; set; }

    public int Adult { get; set; }

    public int Children { get; set; }

    public int Infant { get; set; }

    public virtual RRoom Room { get; set; } = null!;
}
