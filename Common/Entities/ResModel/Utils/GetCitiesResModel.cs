/*
 * Answers a city query with the status fields and a list of cities.
 */
using BookingApp.Common.Entities.Dtos.Utils;

namespace BookingApp.Common.Entities.ResModel.Utils
{
    public class GetCitiesResModel : BaseResponseModel
    {
        public List<CityViewModel> data { get; set; } = new List<CityViewModel>();
    }
}
