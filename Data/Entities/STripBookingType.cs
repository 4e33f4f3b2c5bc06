namespace BookingApp.Data.Entities;

/// <summary>
/// Lookup of how a trip is booked (per seat, whole group, ...).
/// </summary>
public class STripBookingType
{
    public int BookingTypeId { get; set; }

    public string BookingType { get; set; } = null!;

    public bool IsActive { get; set; }
}
