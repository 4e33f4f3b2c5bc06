/*
 * Lookup row for business types with an optional name and details, plus separate active and
 * deleted flags.
 */
namespace BookingApp.Data.Entities;

public class SBusinessType
{
    public int BusinessTypeId { get; set; }

    public string? BusinessType { get; set; }

    public string? BusinessDetails { get; set; }

    public bool IsActive { get; set; }

    public bool IsDeleted { get; set; }
}
