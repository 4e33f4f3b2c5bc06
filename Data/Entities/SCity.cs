/*
 * Represents a city under one division together with the addresses that point to it, and the
 * collection starts empty rather than null.
 */
using System.Collections.Generic;

namespace BookingApp.Data.Entities;

public class SCity
{
    public int CityId { get; set; }

    public int DivisionId { get; set; }

    public string CityName { get; set; } = null!;

    public virtual SDivision Division { get; set; } = null!;

    public virtual ICollection<UAddress> UAddresses { get; set; } = new List<UAddress>();
}
