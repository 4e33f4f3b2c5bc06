/*
 * Represents an account with identity, contact and verification fields, status flags, timestamps
 * and location ids, plus links to the rooms it owns, its addresses, an optional detail record,
 * gallery items and its role. The location fields here are nullable integers with no reference
 * properties, unlike the required ids on UAddress.
 */
using System;
using System.Collections.Generic;

namespace BookingApp.Data.Entities;

public class UUser
{
    public int UserId { get; set; }

    public string Name { get; set; } = null!;

    /// <summary>
    /// IsEmailVerified is a nullable bool while IsMobileVerified is not, so email state can be
    /// unknown as well as true or false.
    /// </summary>
    public bool? IsEmailVerified { get; set; }

    public DateTime? LastEmailVerifiedAt { get; set; }

    public string Email { get; set; } = null!;

    public string? CountryCode { get; set; }

    public string? Mobile { get; set; }

    public bool IsMobileVerified { get; set; }

    public DateTime? LastMobileVerAt { get; set; }

    public string Password { get; set; } = null!;

    public int UserType { get; set; }

    public string? Logo { get; set; }

    public string? Gender { get; set; }

    public DateTime? Dob { get; set; }

    public int? Country { get; set; }

    public int? Province { get; set; }

    public int? Division { get; set; }

    public int? City { get; set; }

    public bool IsActive { get; set; }

    /// <summary>
    /// IsActive, IsDeactivated and IsDeleted are independent flags, and nothing in this class keeps
    /// them consistent.
    /// </summary>
    public bool IsDeactivated { get; set; }

    public bool IsDeleted { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime ModifiedAt { get; set; }

    public DateTime? LastActAt { get; set; }

    public string? FcmToken { get; set; }

    public int CreatedBy { get; set; }

    public int RoomBookingPercentage { get; set; }

    public int ParentId { get; set; }

    public virtual ICollection<RRoom> RRooms { get; set; } = new List<RRoom>();

    public virtual ICollection<UAddress> UAddresses { get; set; } = new List<UAddress>();

    public virtual UUserDetail? UUserDetail { get; set; }

    public virtual ICollection<UMerchantGallery> UMerchantGalleries { get; set; } = new List<UMerchantGallery>();

    public virtual SRole UserTypeNavigation { get; set; } = null!;
}
