/*
 * Lookup row for room types with an optional name and icon, plus active and deleted flags.
 */
namespace BookingApp.Data.Entities;

public class SRoomType
{
    public int RoomTypeId { get; set; }

    public string? RoomType { get; set; }

    public bool IsActive { get; set; }

    public bool IsDeleted { get; set; }

    public string? Icon { get; set; }
}
