namespace BookingApp.Data.Entities;

/// <summary>
/// One inspection of a vehicle: its date, a title and the inspector's remarks.
/// </summary>
public class VVehicleInspection
{
    public int Id { get; set; }

    public int VehicleId { get; set; }

    public DateTime InspectionDate { get; set; }

    public string? Title { get; set; }

    public string? Remarks { get; set; }

    public virtual VVehicle Vehicle { get; set; } = null!;
}
