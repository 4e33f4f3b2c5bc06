/*
 * Answers a paged user list with the page number, the page size, a totalCount and the users of one
 * page.
 */
using BookingApp.Common.Entities.Dtos;

namespace BookingApp.Common.Entities.ResModel.users
{
    public class GetUserResModel : BaseResponseModel
    {
        public int pageNo { get; set; }
        public int pageSize { get; set; }
        public int totalCount { get; set; }
        public List<UserViewModel> data { get; set; } = new List<UserViewModel>();
    }
}
