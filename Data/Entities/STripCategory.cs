namespace BookingApp.Data.Entities;

/// <summary>
/// Lookup of trip categories.
/// </summary>
public class STripCategory
{
    public int CategoryId { get; set; }

    public string Category { get; set; } = null!;

    public string? Icon { get; set; }

    public bool IsActive { get; set; }
}
