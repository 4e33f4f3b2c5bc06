namespace BookingApp.Data.Entities;

/// <summary>
/// An inspection image, kept per vehicle rather than per inspection. Caption is optional.
/// </summary>
public class VVehicleInspectionImage : IVehicleFile
{
    public int Id { get; set; }

    public int VehicleId { get; set; }

    public string FileType { get; set; } = null!;

    public string Filepath { get; set; } = null!;

    public string? Caption { get; set; }

    public bool IsActive { get; set; }

    public virtual VVehicle Vehicle { get; set; } = null!;
}
