/*
 * Catalog entry for a facility with an optional icon and category; CatId is nullable and has no
 * reference property here.
 */
using System.Collections.Generic;

namespace BookingApp.Data.Entities;

public class SCommonFacility
{
    public int FacId { get; set; }

    public string Facility { get; set; } = null!;

    public string? Icon { get; set; }

    public int? CatId { get; set; }

    public virtual ICollection<RRoomFacility> RRoomFacilities { get; set; } = new List<RRoomFacility>();
}
