namespace BookingApp.Common.Entities.ReqModels.Users
{
    /// <summary>
    /// Carries the profile fields a user may change, keyed by UserId: name, email, gender, place
    /// ids, business data and social links.
    /// </summary>
    public class UpdateProfileReqModel
    {
        public int UserId { get; set; }
        public string? Name { get; set; }
        public string? Email { get; set; }
        public string? Gender { get; set; }
        /// <summary>
        /// The place ids are nullable, so a request can omit any of them, while the strings may
        /// likewise arrive as null.
        /// </summary>
        public int? Country { get; set; }
        public int? Province { get; set; }
        public int? Division { get; set; }
        public int? City { get; set; }
        public string? BussinessName { get; set; }
        public string? BussinessType { get; set; }
        public string? BussinessDetail { get; set; }
        public string? Website { get; set; }
        public string? Facebook { get; set; }
        public string? Instagram { get; set; }
        public string? Whatsapp { get; set; }
    }
}
