/*
 * Describes a bookable room as scalar columns plus links to related rows: the owning user, at most
 * one bed layout and one capacity record, and collections of facilities, gallery items and nearby
 * places. It holds data only and has no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace BookingApp.Data.Entities;

public class RRoom
{
    public int RoomId { get; set; }

    public string? RoomType { get; set; }

    public string RoomDescription { get; set; } = null!;

    public int RoomSize { get; set; }

    /// <summary>
    /// This is a plain integer with no reference property, so nothing in this class ties it to a
    /// UAddress row.
    /// </summary>
    public int RoomAddress { get; set; }

    public string? CheckIn { get; set; }

    public string? CheckOut { get; set; }

    public string? CancelPolicy { get; set; }

    public string? RequiredDoc { get; set; }

    public string? AgeRestriction { get; set; }

    public bool PetsAllowed { get; set; }

    public bool SmokingAllowed { get; set; }

    public bool PartyAllowed { get; set; }

    public bool IsActive { get; set; }

    public bool IsVerified { get; set; }

    public bool IsDeleted { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime ModifiedAt { get; set; }

    public int CreatedBy { get; set; }

    public int Franchise { get; set; }

    public decimal PricePerNight { get; set; }

    public int OwnerId { get; set; }

    /// <summary>
    /// Starts as null despite its non-nullable type until something assigns it, and OwnerId holds
    /// the matching key.
    /// </summary>
    public virtual UUser Owner { get; set; } = null!;

    public virtual RRoomBed? RRoomBed { get; set; }

    public virtual RRoomCapacity? RRoomCapacity { get; set; }

    public virtual ICollection<RRoomFacility> RRoomFacilities { get; set; } = new List<RRoomFacility>();

    public virtual ICollection<RRoomGallery> RRoomGalleries { get; set; } = new List<RRoomGallery>();

    public virtual ICollection<RRoomNearbyPlace> RRoomNearbyPlaces { get; set; } = new List<RRoomNearbyPlace>();
}
