using System;
using System.Collections.Generic;

namespace BookingApp.Data.Entities;

/// <summary>
/// A trip offered by one owner: its category, booking type and destination city come from the
/// lookups; days, facilities and gallery link to it through TripId.
/// </summary>
public class TTrip
{
    public int TripId { get; set; }

    public string Title { get; set; } = null!;

    public string? Description { get; set; }

    public int CategoryId { get; set; }

    public int BookingTypeId { get; set; }

    public int CityId { get; set; }

    public int NoOfDays { get; set; }

    public decimal PricePerPerson { get; set; }

    public int OwnerId { get; set; }

    public int Franchise { get; set; }

    public int CreatedBy { get; set; }

    public bool IsActive { get; set; }

    public bool IsVerified { get; set; }

    public bool IsDeleted { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime ModifiedAt { get; set; }

    public virtual UUser Owner { get; set; } = null!;

    public virtual STripCategory Category { get; set; } = null!;

    public virtual STripBookingType BookingType { get; set; } = null!;

    public virtual SCity City { get; set; } = null!;

    public virtual ICollection<TTripItineraryDay> TTripItineraryDays { get; set; } = new List<TTripItineraryDay>();

    public virtual ICollection<TTripFacility> TTripFacilities { get; set; } = new List<TTripFacility>();

    public virtual ICollection<TTripGallery> TTripGalleries { get; set; } = new List<TTripGallery>();
}
