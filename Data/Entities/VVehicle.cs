namespace BookingApp.Data.Entities;

/// <summary>
/// A vehicle for rent owned by one user. Service cities, facilities, photos, inspections and
/// inspection images all link to it through VehicleId.
/// </summary>
public class VVehicle
{
    public int VehicleId { get; set; }

    public string? Title { get; set; }

    public string? Make { get; set; }

    public string? Model { get; set; }

    public string? VehicleType { get; set; }

    public int Year { get; set; }

    public int Seats { get; set; }

    public decimal PricePerDay { get; set; }

    public string? Description { get; set; }

    public int OwnerId { get; set; }

    public int Franchise { get; set; }

    public int CreatedBy { get; set; }

    public bool IsActive { get; set; }

    public bool IsVerified { get; set; }

    public bool IsDeleted { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime ModifiedAt { get; set; }

    public virtual UUser Owner { get; set; } = null!;

    public virtual UUser Creator { get; set; } = null!;

    public virtual ICollection<VVehicleCity> VVehicleCities { get; set; } = new List<VVehicleCity>();

    public virtual ICollection<VVehicleFacility> VVehicleFacilities { get; set; } = new List<VVehicleFacility>();

    public virtual ICollection<VVehicleGallery> VVehicleGalleries { get; set; } = new List<VVehicleGallery>();

    public virtual ICollection<VVehicleInspection> VVehicleInspections { get; set; } = new List<VVehicleInspection>();

    public virtual ICollection<VVehicleInspectionImage> VVehicleInspectionImages { get; set; } = new List<VVehicleInspectionImage>();
}
