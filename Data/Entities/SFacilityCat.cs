/*
 * Category for facilities with a name, an optional icon and an active flag; room facility rows
 * point to it through their CatId.
 */
using System.Collections.Generic;

namespace BookingApp.Data.Entities;

public class SFacilityCat
{
    public int FacilityTypeId { get; set; }

    public string FacilityType { get; set; } = null!;

    public string? TypeIcon { get; set; }

    public bool IsActive { get; set; }

    public virtual ICollection<RRoomFacility> RRoomFacilities { get; set; } = new List<RRoomFacility>();
}
