namespace BookingApp.Data.Entities;

/// <summary>
/// Lookup of what a trip can include (meals, guide, transport, ...).
/// </summary>
public class STripFacility
{
    public int FacilityId { get; set; }

    public string Facility { get; set; } = null!;

    public string? Icon { get; set; }

    public bool IsActive { get; set; }
}
