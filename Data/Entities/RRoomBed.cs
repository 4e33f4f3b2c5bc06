/*
 * Holds the bed counts, extra bed and cot options, and washroom count of one room, linked to that
 * room by RoomId.
 */
namespace BookingApp.Data.Entities;

public class RRoomBed
{
    public int RoomId { get; set; }

    public int DoubleBed { get; set; }

    public int SingleBed { get; set; }

    public bool ExtraBed { get; set; }

    public bool BabyCot { get; set; }

    public int Washroom { get; set; }

    /// <summary>
    /// Free text that is not linked by key to SBedType.
    /// </summary>
    public string? BedType { get; set; }

    public virtual RRoom Room { get; set; } = null!;
}
