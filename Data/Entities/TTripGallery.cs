namespace BookingApp.Data.Entities;

/// <summary>
/// A file shown for a trip. FileType and Filepath are required, Caption is optional.
/// </summary>
public class TTripGallery
{
    public int Id { get; set; }

    public int TripId { get; set; }

    public string FileType { get; set; } = null!;

    public string Filepath { get; set; } = null!;

    public string? Caption { get; set; }

    public bool IsActive { get; set; }

    public virtual TTrip Trip { get; set; } = null!;
}
