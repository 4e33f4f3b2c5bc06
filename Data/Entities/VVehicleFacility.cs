namespace BookingApp.Data.Entities;

/// <summary>
/// Joins a vehicle to one common facility of a category, as RRoomFacility does for rooms.
/// </summary>
public class VVehicleFacility
{
    public int Id { get; set; }

    public int VehicleId { get; set; }

    public int CatId { get; set; }

    public int FacilityId { get; set; }

    public virtual SFacilityCat Cat { get; set; } = null!;

    public virtual SCommonFacility Facility { get; set; } = null!;

    public virtual VVehicle Vehicle { get; set; } = null!;
}
