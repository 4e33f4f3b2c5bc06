namespace BookingApp.Data.Entities;

/// <summary>
/// A file kept per vehicle: its gallery pictures and its inspection images share these columns.
/// </summary>
public interface IVehicleFile
{
    int Id { get; set; }

    int VehicleId { get; set; }

    string FileType { get; set; }

    string Filepath { get; set; }

    string? Caption { get; set; }

    bool IsActive { get; set; }
}
