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

    [ApiController]
    [Route("api/[controller]/[action]")]
    public class UtilsController : BaseController
    {
        #region Declaration

        private IUtilsService _utilsService;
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
            var res_ = await _utilsService.isEmailExist(email);
            res = res_;
            return Ok(res);
        }


        [HttpGet]
        public async Task<IActionResult> GetCountries()
        {
            GetCountryResModel res = new GetCountryResModel();

            var res_ = await _utilsService.getCountries();
            res = res_;


            return Ok(res);
        }
        [HttpGet]
        public async Task<IActionResult> GetProvince(int id)
        {
            GetProvinceResModel res = new GetProvinceResModel();

            var res_ = await _utilsService.getProvince(id);
            res = res_;


            return Ok(res);
        }
        [HttpGet]
        public async Task<IActionResult> GetDivisions(int id)
        {
            GetDivisionResModel res = new GetDivisionResModel();

            var res_ = await _utilsService.getDivisions(id);
            res = res_;


            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> getCities(int id)
        {
            GetCitiesResModel res = new GetCitiesResModel();

            var res_ = await _utilsService.getCities(id);
            res = res_;


            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> GetAllCities()
        {
            GetCitiesResModel res = new GetCitiesResModel();

            var res_ = await _utilsService.getAllCities();
            res = res_;


            return Ok(res);
        }

        [Authorize]
        [HttpPost]
        public async Task<IActionResult> addUpdateCountry(CountryViewModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            if (req == null)
            {
                res.Status = false;
                res.Message = "Merchant id is required";
                return Ok(res);
            }

            int UserId = getLoggedinUserId();
            var res_ = await _utilsService.addUpdateCountry(req);
            res = res_;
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


            var res_ = await _utilsService.addUpdateProvince(req);
            res = res_;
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


            var res_ = await _utilsService.addUpdateDivision(req);
            res = res_;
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


            var res_ = await _utilsService.addUpdateCity(req);
            res = res_;
            return Ok(res);
        }

        [Authorize]
        [HttpDelete]
        public async Task<IActionResult> delCity(int id)
        {
            BaseResponseModel res = new BaseResponseModel();
            if (id < 1)
            {
                res.Status = false;
                res.Message = "Id is required";
                return Ok(res);
            }


            var res_ = await _utilsService.delCity(id);
            res = res_;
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


            var res_ = await _utilsService.delDiv(id);
            res = res_;
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> GetBussinessTypes()
        {
            GetBussinessTypeResModel res = new GetBussinessTypeResModel();

            var res_ = await _utilsService.getBussinessTypes();
            res = res_;
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> getBedTypes()
        {
            GetBedTypesResModel res = new GetBedTypesResModel();

            var res_ = await _utilsService.getBedTypes();
            res = res_;
            return Ok(res);
        }
        [HttpGet]
        public async Task<IActionResult> getRoomTypes()
        {
            GetRoomTypesResModel res = new GetRoomTypesResModel();

            var res_ = await _utilsService.getRoomTypes();
            res = res_;
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> getNumberOfRoomsPerCity()
        {
            Common.Models.GetCitiesWithNumberOfStaysResModel res = new Common.Models.GetCitiesWithNumberOfStaysResModel();

            var res_ = await _utilsService.GetCitiesWithNumberOfStays();
            res = res_;
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> getFacilitiesByCategory(int catId)
        {
            Common.Models.GetFacilitiesByCategoryResModel res = new Common.Models.GetFacilitiesByCategoryResModel();

            var res_ = await _utilsService.GetFacilitiesByCategory(catId);
            res = res_;
            return Ok(res);
        }




        [HttpGet]
        public async Task<IActionResult> GetAllCitiesByFlag(int flag)
        {
            GetCitiesResModel res = new GetCitiesResModel();

            var res_ = await _utilsService.getAllCitiesByFlag(flag);
            res = res_;


            return Ok(res);
        }


        [HttpGet]
        public async Task<IActionResult> GetTripBookingTypes()
        {
            BookingApp.ApplicationServices.Contracts.GetTripBookingTypesResModel res = new ApplicationServices.Contracts.GetTripBookingTypesResModel();

            var res_ = await _utilsService.getTripBookingTypes();
            res = res_;
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> GetTripCategories()
        {
            BookingApp.ApplicationServices.Contracts.GetTripCategoriesResModel res = new ApplicationServices.Contracts.GetTripCategoriesResModel();

            var res_ = await _utilsService.getTripCategories();
            res = res_;
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> GetTripAllFacilities()
        {
            BookingApp.ApplicationServices.Contracts.GetTripAllFacilitiesResModel res = new ApplicationServices.Contracts.GetTripAllFacilitiesResModel();

            var res_ = await _utilsService.getTripAllFacilities();
            res = res_;
            return Ok(res);
        }

    }
}
