/*
 * Answers a division query with the status fields and a list of AreaViewModel rows.
 */
using BookingApp.Common.Entities.Dtos.Utils;

namespace BookingApp.Common.Entities.ResModel.Utils
{
    public class GetDivisionResModel : BaseResponseModel
    {
        public List<AreaViewModel> data { get; set; } = new List<AreaViewModel>();
    }
}
