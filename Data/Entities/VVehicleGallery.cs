namespace BookingApp.Data.Entities;

/// <summary>
/// A file shown for a vehicle. FileType and Filepath are required, Caption is optional.
/// </summary>
public class VVehicleGallery : IVehicleFile
{
    public int Id { get; set; }

    public int VehicleId { get; set; }

    public string FileType { get; set; } = null!;

    public string Filepath { get; set; } = null!;

    public string? Caption { get; set; }

    public bool IsActive { get; set; }

    public virtual VVehicle Vehicle { get; set; } = null!;
}
