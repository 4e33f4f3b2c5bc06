using BookingApp.ApplicationServices.Contracts;
using BookingApp.Common.Entities.Dtos.Utils;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Entities.ResModel.Utils;
using BookingApp.Common.Models;
using BookingApp.Common.Models.ResModels.Utils;

namespace BookingApp.Repositories.Contracts
{
    public interface IUtilsRepository
    {
        Task<BaseResponseModel> addUpdateCountry(CountryViewModel req);
        Task<BaseResponseModel> addUpdateProvince(ProvinceViewModel req);
        Task<BaseResponseModel> addUpdateDivision(AreaViewModel req);
        Task<BaseResponseModel> addUpdateCity(CityViewModel req);
        Task<GetCountryResModel> getCountries();
        Task<GetProvinceResModel> getProvince(int countryId);
        Task<GetDivisionResModel> getDivisions(int provinceId);
        Task<GetCitiesResModel> getCities(int divId);
        Task<BaseResponseModel> delCity(int id);
        Task<BaseResponseModel> delDiv(int id);
        Task<BaseResponseModel> isEmailExist(string email);
        Task<GetBussinessTypeResModel> getBussinessTypes();
        Task<GetBedTypesResModel> getBedTypes();
        Task<GetRoomTypesResModel> getRoomTypes();
        Task<GetCitiesWithNumberOfStaysResModel> GetCitiesWithNumberOfStays();
        Task<GetFacilitiesByCategoryResModel> GetFacilitiesByCategory(int catId);
        Task<GetCitiesResModel> getAllCities();
        Task<GetCitiesResModel> getAllCitiesByFlag(int flag);
        Task<GetTripBookingTypesResModel> getTripBookingTypes();
        Task<GetTripCategoriesResModel> getTripCategories();
        Task<GetTripAllFacilitiesResModel> getTripAllFacilities();
    }
}
