namespace BookingApp.Data.Entities;

/// <summary>
/// Joins a trip to one facility of the trip facility lookup.
/// </summary>
public class TTripFacility
{
    public int Id { get; set; }

    public int TripId { get; set; }

    public int FacilityId { get; set; }

    public virtual TTrip Trip { get; set; } = null!;

    public virtual STripFacility Facility { get; set; } = null!;
}
