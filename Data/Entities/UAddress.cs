/*
 * Stores one postal address of a user, with required ids for every level of the place hierarchy
 * from country to city, plus a zip code, a landmark, detail text and optional coordinates.
 */
using System;

namespace BookingApp.Data.Entities;

public class UAddress
{
    public int AddressId { get; set; }

    public int UserId { get; set; }

    public int CountryId { get; set; }

    public int ProviceId { get; set; }

    public int DivId { get; set; }

    public int CityId { get; set; }

    public string ZipCode { get; set; } = null!;

    public string NearestLandmark { get; set; } = null!;

    /// <summary>
    /// Both coordinates are nullable, so an address may have none, and Lat and Lng can be set
    /// independently of each other.
    /// </summary>
    public decimal? Lat { get; set; }

    public decimal? Lng { get; set; }

    public string? AddressTitle { get; set; }

    public string AdressDetail { get; set; } = null!;

    public DateTime CreatedAt { get; set; }

    public DateTime ModifiedAt { get; set; }

    public virtual SCity City { get; set; } = null!;

    public virtual SCountry Country { get; set; } = null!;

    public virtual SDivision Div { get; set; } = null!;

    public virtual SProvince Provice { get; set; } = null!;

    public virtual UUser User { get; set; } = null!;
}
