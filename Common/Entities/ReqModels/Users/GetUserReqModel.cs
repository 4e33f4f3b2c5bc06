/*
 * Filters a user list by type, active flag and creator, and asks for one page by number and size.
 */
namespace BookingApp.Common.Entities.ReqModels.Users
{
    public class GetUserReqModel
    {
        public int UserType { get; set; }
        public bool IsActive { get; set; }
        public int createdBy { get; set; }
        public int pageNo { get; set; }
        public int pageSize { get; set; }
    }
}
