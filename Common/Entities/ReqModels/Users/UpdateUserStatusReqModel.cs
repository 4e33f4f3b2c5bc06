/*
 * Names a user by user_id and gives the is_active value to set.
 */
namespace BookingApp.Common.Entities.ReqModels.Users
{
    public class UpdateUserStatusReqModel
    {
        public int user_id { get; set; }
        public bool is_active { get; set; }
    }
}
