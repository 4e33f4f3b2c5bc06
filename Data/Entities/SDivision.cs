/*
 * Middle level of the place hierarchy: a division belongs to one province through ProvinceId and
 * contains its cities and addresses.
 */
using System.Collections.Generic;

namespace BookingApp.Data.Entities;

public class SDivision
{
    public int DivId { get; set; }

    public int ProvinceId { get; set; }

    public string Name { get; set; } = null!;

    public virtual ICollection<SCity> SCities { get; set; } = new List<SCity>();

    public virtual SProvince Province { get; set; } = null!;

    public virtual ICollection<UAddress> UAddresses { get; set; } = new List<UAddress>();
}
