/*
 * Holds the business profile of one user: name, type and detail text, verification state and
 * document, web and social links, and a profile-completion flag. MerchantId pairs with the
 * Merchant reference, and BussinessType is free text with no key link to SBusinessType.
 */
using System;

namespace BookingApp.Data.Entities;

public class UUserDetail
{
    public int MerchantId { get; set; }

    public string BussinessName { get; set; } = null!;

    public string BussinessType { get; set; } = null!;

    public string BussinessDetail { get; set; } = null!;

    public bool? IsVerfied { get; set; }

    public int? VerifiedBy { get; set; }

    public string? VerfiedDoc { get; set; }

    public string? VDocType { get; set; }

    public DateTime? VDtm { get; set; }

    public string? Website { get; set; }

    public string? Facebook { get; set; }

    public string? Instagram { get; set; }

    public string? Whatsapp { get; set; }

    public DateTime? ModifiedDate { get; set; }

    public bool IsProfComp { get; set; }

    public virtual UUser Merchant { get; set; } = null!;
}
