/*
 * Implements the lookup and location contract by delegating each call, with its arguments
 * unchanged, to the injected utilities repository and returning that repository's task directly.
 * It holds no state besides the repository reference, so calls may be made in any order. Any rule
 * about parents existing before children, or about deletes and dependants, is not enforced in this
 * class.
 */
using BookingApp.ApplicationServices.Contracts;
using BookingApp.Common.Entities.Dtos.Utils;
using BookingApp.Common.Entities.ReqModels.Users;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Entities.ResModel.Utils;
using BookingApp.Common.Models;
using BookingApp.Common.Models.ResModels.Utils;
using BookingApp.Repositories.Contracts;

namespace BookingApp.ApplicationServices.Services
{
    public class UtilsService : IUtilsService
    {
        /// <summary>
        /// Assigned once in the constructor and read by every method in the class.
        /// </summary>
        private IUtilsRepository _utilsRepository;

        public UtilsService(IUtilsRepository utilsRepository)
        {
            _utilsRepository = utilsRepository;
        }

        /// <summary>
        /// Methods appear in a different order from the interface; the compiler matches them by
        /// signature, so order here carries no meaning.
        /// </summary>
        public Task<BaseResponseModel> addUpdateCity(CityViewModel req)
        {
            return _utilsRepository.addUpdateCity(req);
        }

        public Task<BaseResponseModel> addUpdateCountry(CountryViewModel req)
        {
            return _utilsRepository.addUpdateCountry(req);
        }

        public Task<BaseResponseModel> addUpdateDivision(AreaViewModel req)
        {
            return _utilsRepository.addUpdateDivision(req);
        }

        public Task<BaseResponseModel> addUpdateProvince(ProvinceViewModel req)
        {
            return _utilsRepository.addUpdateProvince(req);
        }

        /// <summary>
        /// The argument is a division id, one level above cities, not a province or country id.
        /// </summary>
        public Task<GetCitiesResModel> getCities(int divId)
        {
            return _utilsRepository.getCities(divId);
        }

        public Task<GetCountryResModel> getCountries()
        {
            return _utilsRepository.getCountries();
        }

        public Task<GetDivisionResModel> getDivisions(int provinceId)
        {
            return _utilsRepository.getDivisions(provinceId);
        }

        public Task<GetProvinceResModel> getProvince(int countryId)
        {
            return _utilsRepository.getProvince(countryId);
        }

        /// <summary>
        /// Deletes by id only; this layer performs no lookup before the delete.
        /// </summary>
        public Task<BaseResponseModel> delCity(int id)
        {
            return _utilsRepository.delCity(id);
        }

        public Task<BaseResponseModel> delDiv(int id)
        {
            return _utilsRepository.delDiv(id);
        }

        /// <summary>
        /// The existence answer comes back inside a general response model rather than as a bool,
        /// so callers must read it from that model.
        /// </summary>
        public Task<BaseResponseModel> isEmailExist(string email)
        {
            return _utilsRepository.isEmailExist(email);
        }

        public Task<GetBussinessTypeResModel> getBussinessTypes()
        {
            return _utilsRepository.getBussinessTypes();
        }

        public Task<GetBedTypesResModel> getBedTypes()
        {
            return _utilsRepository.getBedTypes();
        }

        public Task<GetRoomTypesResModel> getRoomTypes()
        {
            return _utilsRepository.getRoomTypes();
        }

        public Task<GetCitiesWithNumberOfStaysResModel> GetCitiesWithNumberOfStays()
        {
            return _utilsRepository.GetCitiesWithNumberOfStays();
        }

        public Task<GetFacilitiesByCategoryResModel> GetFacilitiesByCategory(int catId)
        {
            return _utilsRepository.GetFacilitiesByCategory(catId);
        }

        /// <summary>
        /// The unfiltered list and the flag-filtered list return the same result type, so callers
        /// can handle them alike.
        /// </summary>
        public Task<GetCitiesResModel> getAllCities()
        {
            return _utilsRepository.getAllCities();
        }
        public Task<GetCitiesResModel> getAllCitiesByFlag(int flag)
        {
            return _utilsRepository.getAllCitiesByFlag(flag);
        }

        /// <summary>
        /// The trip lookup calls take no arguments, and each maps to a repository method of the
        /// same name.
        /// </summary>
        public Task<GetTripBookingTypesResModel> getTripBookingTypes()
        {
            return _utilsRepository.getTripBookingTypes();
        }

        public Task<GetTripCategoriesResModel> getTripCategories()
        {
            return _utilsRepository.getTripCategories();
        }

        public Task<GetTripAllFacilitiesResModel> getTripAllFacilities()
        {
            return _utilsRepository.getTripAllFacilities();
        }
    }
}
