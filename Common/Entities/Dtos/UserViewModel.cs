/*
 * Carries one user as the user list and the login and profile answers return it. It holds contact
 * and verification state, place of residence as ids with names, account flags, creator and parent,
 * business data and social links.
 */
namespace BookingApp.Common.Entities.Dtos
{
    public class UserViewModel
    {
        public int UserId { get; set; }
        public string? Name { get; set; }
        public string? Email { get; set; }
        public string? CountryCode { get; set; }
        public string? Mobile { get; set; }
        public bool IsMobileVerified { get; set; }
        public DateTime? LastMobileVerAt { get; set; }
        public bool? IsEmailVerified { get; set; }
        public DateTime? LastEmailVerifiedAt { get; set; }
        public string? Password { get; set; }
        public int UserType { get; set; }
        public string? Logo { get; set; }
        public string? Gender { get; set; }
        public DateTime? Dob { get; set; }
        /// <summary>
        /// Each place level is a nullable id paired with a name field, so a user may have no place
        /// set at any level.
        /// </summary>
        public int? Country { get; set; }
        public string? CountryName { get; set; }
        public int? Province { get; set; }
        public string? ProvinceName { get; set; }
        public int? Division { get; set; }
        public string? DivisionName { get; set; }
        public int? City { get; set; }
        public string? CityName { get; set; }
        /// <summary>
        /// IsActive, IsDeactivated and IsDeleted are three independent flags, and nothing in this
        /// type keeps them consistent with each other.
        /// </summary>
        public bool IsActive { get; set; }
        public bool IsDeactivated { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime ModifiedAt { get; set; }
        public DateTime? LastActAt { get; set; }
        public int CreatedBy { get; set; }
        public string? CreatedByName { get; set; }
        /// <summary>
        /// parent_id is a plain int, so a user without a parent reads 0 rather than null.
        /// </summary>
        public int parent_id { get; set; }
        public int TotalRooms { get; set; }
        public int RoomBookingPercentage { get; set; }
        public int MerchantId { get; set; }
        public string? BussinessName { get; set; }
        public string? BussinessType { get; set; }
        public string? BussinessDetail { get; set; }
        /// <summary>
        /// IsVerfied and is_verfied are separate properties, and so are the later pairs written in
        /// both styles. Nothing here copies one into the other, so code must read the same spelling
        /// it writes.
        /// </summary>
        public bool IsVerfied { get; set; }
        public bool is_verfied { get; set; }
        public int? VerifiedBy { get; set; }
        public int? verified_by { get; set; }
        public string? VerfiedDoc { get; set; }
        public string? verfied_doc { get; set; }
        public string? VDocType { get; set; }
        public string? v_doc_type { get; set; }
        public DateTime? VDtm { get; set; }
        public DateTime? v_dtm { get; set; }
        public string? Website { get; set; }
        public string? Facebook { get; set; }
        public string? Instagram { get; set; }
        public string? Whatsapp { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool IsProfComp { get; set; }
    }
}
