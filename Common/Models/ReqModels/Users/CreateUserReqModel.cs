/*
 * Carries one user account: its type, an optional parent, contact details, a password, optional
 * place ids, a booking percentage and business details. UserId and RoomBookingPercentage are plain
 * ints, so they read 0 when a caller leaves them out, while ParentId and the place ids stay null.
 */
namespace BookingApp.Common.Models.ReqModels.Users
{
    public class CreateUserReqModel
    {
        public int UserId { get; set; }
        public int UserType { get; set; }
        public int? ParentId { get; set; }
        public string? Name { get; set; }
        public string? Email { get; set; }
        public string? CountryCode { get; set; }
        public string? Mobile { get; set; }
        public string? Password { get; set; }
        public int? Country { get; set; }
        public int? Province { get; set; }
        public int? Division { get; set; }
        public int? City { get; set; }
        public int RoomBookingPercentage { get; set; }
        public string? BussinessName { get; set; }
        public string? BussinessType { get; set; }
        public string? BussinessDetail { get; set; }
    }
}
