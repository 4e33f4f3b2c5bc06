/*
 * Answers a province query with the status fields and a list of provinces.
 */
using BookingApp.Common.Entities.Dtos.Utils;

namespace BookingApp.Common.Entities.ResModel.Utils
{
    public class GetProvinceResModel : BaseResponseModel
    {
        public List<ProvinceViewModel> data { get; set; } = new List<ProvinceViewModel>();
    }
}
