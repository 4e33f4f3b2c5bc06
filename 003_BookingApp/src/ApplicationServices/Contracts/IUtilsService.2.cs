using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Entities.ResModel.Utils;
using BookingApp.Common.Entities.Dtos.Utils;
using BookingApp.Common.Models;
using BookingApp.Common.Models.ResModels;
using BookingApp.Common.Models.ResModels.Utils;
using BookingApp.Data.Contracts;
using BookingApp.Data.Repository;
using BookingApp.Logging;
using System.Threading.Tasks;
using static BookingApp.Common.Entities.StringEnum;

namespace BookingApp.ApplicationServices.Contracts
{
    /// <summary>
    /// Lookup and location operations shared by owners, guests and staff; every call returns a
    /// task, so callers await the result model.
    /// </summary>
    public interface IUtilsService
    {
        /// <summary>
        /// The check result comes back inside a response model rather than as a bare boolean.
        /// </summary>
        Task<BaseResponseModel> isEmailExist(string email);
        Task<GetCountryResModel> getCountries();
        /// <summary>
        /// One call both adds and updates a country, so the request model alone decides which
        /// happens.
        /// </summary>
        Task<BaseResponseModel> addUpdateCountry(CountryViewModel req);
        Task<BaseResponseModel> addUpdateProvince(ProvinceViewModel req);
        /// <summary>
        /// Provinces are fetched per country, divisions per province and cities per division, so
        /// callers walk the hierarchy top down.
        /// </summary>
        Task<GetProvinceResModel> getProvince(int countryId);
        Task<BaseResponseModel> addUpdateDivision(AreaViewModel req);
        Task<GetDivisionResModel> getDivisions(int provinceId);
        Task<BaseResponseModel> addUpdateCity(CityViewModel req);
        Task<GetCitiesResModel> getCities(int divId);
        Task<BaseResponseModel> delCity(int id);
        Task<BaseResponseModel> delDiv(int id);
        Task<GetBussinessTypeResModel> getBussinessTypes();
        Task<GetBedTypesResModel> getBedTypes();
        Task<GetRoomTypesResModel> getRoomTypes();
        Task<GetCitiesWithNumberOfStaysResModel> GetCitiesWithNumberOfStays();
        Task<GetFacilitiesByCategoryResModel> GetFacilitiesByCategory(int catId);
        Task<GetCitiesResModel> getAllCities();
        /// <summary>
        /// The flag is passed through as a plain integer; its meaning is set by the implementation.
        /// </summary>
        Task<GetCitiesResModel> getAllCitiesByFlag(int flag);
        Task<GetTripBookingTypesResModel> getTripBookingTypes();
        Task<GetTripCategoriesResModel> getTripCategories();
        Task<GetTripAllFacilitiesResModel> getTripAllFacilities();
    }
}
