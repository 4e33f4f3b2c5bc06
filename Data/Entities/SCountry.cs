/*
 * Top of the place hierarchy: a country with a name, a flag and an active state, holding its
 * provinces and the addresses that name it.
 */
using System.Collections.Generic;

namespace BookingApp.Data.Entities;

public class SCountry
{
    public int CountryId { get; set; }

    public string Name { get; set; } = null!;

    public string Flag { get; set; } = null!;

    public bool IsActive { get; set; }

    public virtual ICollection<SProvince> SProvinces { get; set; } = new List<SProvince>();

    public virtual ICollection<UAddress> UAddresses { get; set; } = new List<UAddress>();
}
