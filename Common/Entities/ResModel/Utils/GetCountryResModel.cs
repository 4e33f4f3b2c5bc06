/*
 * Answers a country query with the status fields and a list of countries.
 */
using BookingApp.Common.Entities.Dtos.Utils;

namespace BookingApp.Common.Entities.ResModel.Utils
{
    public class GetCountryResModel : BaseResponseModel
    {
        public List<CountryViewModel> data { get; set; } = new List<CountryViewModel>();
    }
}
