/*
 * A province belongs to one country through CountryId and groups its divisions and addresses, and
 * both collections start as empty lists.
 */
using System.Collections.Generic;

namespace BookingApp.Data.Entities;

public class SProvince
{
    public int ProvinceId { get; set; }

    public string Name { get; set; } = null!;

    public int CountryId { get; set; }

    public virtual SCountry Country { get; set; } = null!;

    public virtual ICollection<SDivision> SDivisions { get; set; } = new List<SDivision>();

    public virtual ICollection<UAddress> UAddresses { get; set; } = new List<UAddress>();
}
