/*
 * Carries the identity fields a caller sends: a name, a phone as country code plus mobile number,
 * an email, a password and an integer user type.
 */
namespace BookingApp.Common.Entities.ReqModels.Users
{
    public class AuthenticationReqModel
    {
        public string? Name { get; set; }
        public string? CountryCode { get; set; }
        public string? Mobile { get; set; }
        public string? Email { get; set; }
        public string? Password { get; set; }
        public int UserType { get; set; }
    }
}
