/*
 * Answers a city list with the status fields, reusing CityViewModel rows for each city.
 */
using BookingApp.Common.Entities.Dtos.Utils;
using BookingApp.Common.Entities.ResModel;

namespace BookingApp.Common.Models
{
    public class GetCitiesWithNumberOfStaysResModel : BaseResponseModel
    {
        public List<CityViewModel> data { get; set; } = new List<CityViewModel>();
    }
}
