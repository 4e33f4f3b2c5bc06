/*
 * Serves lookup data and reference-data maintenance over HTTP: email existence, a location
 * hierarchy of countries, provinces, divisions and cities, business, bed and room types,
 * facilities, and trip lookups. Each action forwards to IUtilsService and returns the result in a
 * 200 OK. The class has no Authorize attribute, so the read endpoints accept anonymous callers.
 * Only the add/update and delete actions carry Authorize individually. Those write actions reject
 * a null body or an id below 1 before the service is called, reporting Status false inside the 200
 * response.
 */
using BookingApp.ApplicationServices.Contracts;
using BookingApp.Common;
using BookingApp.Common.Entities.Dtos.Utils;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Entities.ResModel.Utils;
using BookingApp.Common.Models.ResModels.Utils;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace BookingApp.Controllers
{

    /// <summary>
    /// With no class-level Authorize, each write action below must declare its own.
    /// </summary>
    [ApiController]
    [Route("api/[controller]/[action]")]
    public class UtilsController : BaseController
    {
        #region Declaration

        private IUtilsService _utilsService;
        /// <summary>
        /// Log entries from this logger are categorized under PubController.
        /// </summary>
        private readonly ILogger<PubController> _logger;
        private readonly IConfiguration Configuration;

        #endregion
        #region Constructor

        public UtilsController(
            ILogger<PubController> logger,
            IUtilsService utilsService,
            IConfiguration configuration,
            ICommonService commonService,
            IWebHostEnvironment webHostEnvironment
       ) : base(configuration, commonService, webHostEnvironment)
        {
            _logger = logger;
            _utilsService = utilsService;
            Configuration = configuration;
        }

        #endregion

        [HttpGet]
        public async Task<IActionResult> IsEmailExist(string email)
        {
            BaseResponseModel res = new BaseResponseModel();
            // Anonymous callers can query this; the email goes from the query string to the
            // service unchanged.
            res = await _utilsService.isEmailExist(email);
            return Ok(res);
        }


        [HttpGet]
        public async Task<IActionResult> GetCountries()
        {
            GetCountryResModel res = new GetCountryResModel();

            res = await _utilsService.getCountries();


            return Ok(res);
        }
        [HttpGet]
        public async Task<IActionResult> GetProvince(int id)
        {
            GetProvinceResModel res = new GetProvinceResModel();

            // The id is passed unchecked, so a missing value arrives as 0 and the service decides
            // the result.
            res = await _utilsService.getProvince(id);


            return Ok(res);
        }
        [HttpGet]
        public async Task<IActionResult> GetDivisions(int id)
        {
            GetDivisionResModel res = new GetDivisionResModel();

            res = await _utilsService.getDivisions(id);


            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> getCities(int id)
        {
            GetCitiesResModel res = new GetCitiesResModel();

            // Takes an id argument, unlike GetAllCities, which passes none.
            res = await _utilsService.getCities(id);


            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> GetAllCities()
        {
            GetCitiesResModel res = new GetCitiesResModel();

            res = await _utilsService.getAllCities();


            return Ok(res);
        }

        /// <summary>
        /// Authentication is required for this action only.
        /// </summary>
        [Authorize]
        [HttpPost]
        public async Task<IActionResult> addUpdateCountry(CountryViewModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            // Only a null body is rejected here; field checks are left to the service.
            if (req == null)
            {
                res.Status = false;
                res.Message = "Merchant id is required";
                return Ok(res);
            }

            // One service call handles both insert and update; the model decides which path the
            // service takes.
            res = await _utilsService.addUpdateCountry(req);
            return Ok(res);
        }

        [Authorize]
        [HttpPost]
        public async Task<IActionResult> addUpdateProvince(ProvinceViewModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            if (req == null)
            {
                res.Status = false;
                res.Message = "Merchant id is required";
                return Ok(res);
            }


            // Same null check and single add-or-update call as addUpdateCountry.
            res = await _utilsService.addUpdateProvince(req);
            return Ok(res);
        }

        [Authorize]
        [HttpPost]
        public async Task<IActionResult> addUpdateDivision(AreaViewModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            if (req == null)
            {
                res.Status = false;
                res.Message = "Merchant id is required";
                return Ok(res);
            }


            // Divisions are sent as AreaViewModel to addUpdateDivision.
            res = await _utilsService.addUpdateDivision(req);
            return Ok(res);
        }

        [Authorize]
        [HttpPost]
        public async Task<IActionResult> addUpdateCity(CityViewModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            if (req == null)
            {
                res.Status = false;
                res.Message = "Merchant id is required";
                return Ok(res);
            }


            res = await _utilsService.addUpdateCity(req);
            return Ok(res);
        }

        [Authorize]
        [HttpDelete]
        public async Task<IActionResult> delCity(int id)
        {
            BaseResponseModel res = new BaseResponseModel();
            // id below 1 covers both 0, which a missing query value binds to, and negative ids;
            // neither reaches the service.
            if (id < 1)
            {
                res.Status = false;
                res.Message = "Id is required";
                return Ok(res);
            }


            res = await _utilsService.delCity(id);
            return Ok(res);
        }

        [Authorize]
        [HttpDelete]
        public async Task<IActionResult> delDivision(int id)
        {
            BaseResponseModel res = new BaseResponseModel();
            if (id < 1)
            {
                res.Status = false;
                res.Message = "Id is required";
                return Ok(res);
            }


            // Same guard as delCity, but the call goes to delDiv.
            res = await _utilsService.delDiv(id);
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> GetBussinessTypes()
        {
            GetBussinessTypeResModel res = new GetBussinessTypeResModel();

            // No input, so the same list is requested on every call.
            res = await _utilsService.getBussinessTypes();
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> getBedTypes()
        {
            GetBedTypesResModel res = new GetBedTypesResModel();

            res = await _utilsService.getBedTypes();
            return Ok(res);
        }
        [HttpGet]
        public async Task<IActionResult> getRoomTypes()
        {
            GetRoomTypesResModel res = new GetRoomTypesResModel();

            res = await _utilsService.getRoomTypes();
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> getNumberOfRoomsPerCity()
        {
            // The action name differs from the service call: it returns cities with a stay count
            // from GetCitiesWithNumberOfStays.
            Common.Models.GetCitiesWithNumberOfStaysResModel res = new Common.Models.GetCitiesWithNumberOfStaysResModel();

            res = await _utilsService.GetCitiesWithNumberOfStays();
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> getFacilitiesByCategory(int catId)
        {
            Common.Models.GetFacilitiesByCategoryResModel res = new Common.Models.GetFacilitiesByCategoryResModel();

            // catId goes to the service unchecked, so a missing value arrives as 0.
            res = await _utilsService.GetFacilitiesByCategory(catId);
            return Ok(res);
        }




        [HttpGet]
        public async Task<IActionResult> GetAllCitiesByFlag(int flag)
        {
            GetCitiesResModel res = new GetCitiesResModel();

            // The flag is forwarded as an int, and its meaning is decided by the service.
            res = await _utilsService.getAllCitiesByFlag(flag);


            return Ok(res);
        }


        [HttpGet]
        public async Task<IActionResult> GetTripBookingTypes()
        {
            // The trip lookup response types live in the ApplicationServices.Contracts namespace,
            // not in Common.
            BookingApp.ApplicationServices.Contracts.GetTripBookingTypesResModel res = new ApplicationServices.Contracts.GetTripBookingTypesResModel();

            res = await _utilsService.getTripBookingTypes();
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> GetTripCategories()
        {
            BookingApp.ApplicationServices.Contracts.GetTripCategoriesResModel res = new ApplicationServices.Contracts.GetTripCategoriesResModel();

            // Same pass-through pattern as GetTripBookingTypes.
            res = await _utilsService.getTripCategories();
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> GetTripAllFacilities()
        {
            BookingApp.ApplicationServices.Contracts.GetTripAllFacilitiesResModel res = new ApplicationServices.Contracts.GetTripAllFacilitiesResModel();

            // Takes no filter argument, so facilities for every trip are requested in one call.
            res = await _utilsService.getTripAllFacilities();
            return Ok(res);
        }

    }
}
