/*
 * Named role that collects the users assigned to it; UUser refers back to it through
 * UserTypeNavigation.
 */
using System.Collections.Generic;

namespace BookingApp.Data.Entities;

public class SRole
{
    public int RoleId { get; set; }

    public string RoleName { get; set; } = null!;

    public virtual ICollection<UUser> UUsers { get; set; } = new List<UUser>();
}
