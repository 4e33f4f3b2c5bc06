/*
 * Lookup row for bed types, made of an id, an optional title and an active flag.
 */
namespace BookingApp.Data.Entities;

public class SBedType
{
    public int BedTypeId { get; set; }

    public string? Title { get; set; }

    public bool IsActive { get; set; }
}
