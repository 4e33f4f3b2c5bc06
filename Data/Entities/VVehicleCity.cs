namespace BookingApp.Data.Entities;

/// <summary>
/// Joins a vehicle to one city it serves.
/// </summary>
public class VVehicleCity
{
    public int Id { get; set; }

    public int VehicleId { get; set; }

    public int CityId { get; set; }

    public virtual VVehicle Vehicle { get; set; } = null!;

    public virtual SCity City { get; set; } = null!;
}
