using BookingApp.Common.Entities.Dtos.Utils;
using BookingApp.Common.Entities.ReqModels.Users;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Entities.ResModel.Utils;
using BookingApp.Common.Models;
using BookingApp.Common.Models.ResModels.Utils;
using System.Threading.Tasks;

namespace BookingApp.ApplicationServices.Contracts
{
    /// <summary>
    /// Location hierarchy runs country to province to division to city; each list call takes its
    /// parent's id.
    /// Lookup and location operations shared by owners, guests and staff; every call returns a
    /// task, so callers await the result model.
    /// </summary>
    public interface IUtilsService
    {
        /// <summary>
        /// One call both adds and updates a country, so the request model alone decides which
        /// happens.
        /// </summary>
        Task<BaseResponseModel> addUpdateCountry(CountryViewModel req);
        Task<BaseResponseModel> addUpdateProvince(ProvinceViewModel req);
        Task<BaseResponseModel> addUpdateDivision(AreaViewModel req);
        Task<BaseResponseModel> addUpdateCity(CityViewModel req);
        Task<GetCountryResModel> getCountries();
        /// <summary>
        /// Provinces are fetched per country, divisions per province and cities per division, so
        /// callers walk the hierarchy top down.
        /// </summary>
        Task<GetProvinceResModel> getProvince(int countryId);
        Task<GetDivisionResModel> getDivisions(int provinceId);
        Task<GetCitiesResModel> getCities(int divId);
        Task<BaseResponseModel> delCity(int id);
        Task<BaseResponseModel> delDiv(int id);

        /// <summary>
        /// The check result comes back inside a response model rather than as a bare boolean.
        /// </summary>
        Task<BaseResponseModel> isEmailExist(string email);

        Task<GetBussinessTypeResModel> getBussinessTypes();
        Task<GetBedTypesResModel> getBedTypes();
        Task<GetRoomTypesResModel> getRoomTypes();
        Task<GetCitiesWithNumberOfStaysResModel> GetCitiesWithNumberOfStays();
        Task<GetFacilitiesByCategoryResModel> GetFacilitiesByCategory(int catId);

        Task<GetCitiesResModel> getAllCities();
        /// <summary>
        /// The flag's meaning is set by the repository; it is passed unchanged.
        /// The flag is passed through as a plain integer; its meaning is set by the implementation.
        /// </summary>
        Task<GetCitiesResModel> getAllCitiesByFlag(int flag);

        Task<GetTripBookingTypesResModel> getTripBookingTypes();
        Task<GetTripCategoriesResModel> getTripCategories();
        Task<GetTripAllFacilitiesResModel> getTripAllFacilities();
    }
}
