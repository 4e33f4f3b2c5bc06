/*
 * Names a user and holds the old and the new password as strings.
 */
namespace BookingApp.Common.Entities.ReqModels.Users
{
    public class ChangePasswordReqModel
    {
        public int UserId { get; set; }
        public string? OldPassword { get; set; }
        public string? NewPassword { get; set; }
    }
}
