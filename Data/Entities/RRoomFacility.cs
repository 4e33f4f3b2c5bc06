/*
 * Joins a room to one common facility under one facility category, with a flag marking whether it
 * carries additional charges.
 */
namespace BookingApp.Data.Entities;

public class RRoomFacility
{
    public int Id { get; set; }

    public int RoomId { get; set; }

    public int CatId { get; set; }

    public int FacilityId { get; set; }

    public bool AdditionalCharges { get; set; }

    public virtual SFacilityCat Cat { get; set; } = null!;

    public virtual SCommonFacility Facility { get; set; } = null!;

    public virtual RRoom Room { get; set; } = null!;
}
