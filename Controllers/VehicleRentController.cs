/*
 * Serves vehicle browsing at api/VehicleRent/{action}, using IVehicleService, the same service
 * that VehicleController uses. Featured vehicles default missing paging to page 1 and size 9. The
 * search endpoint replaces non-positive values with page 1 and size 10 before calling the service.
 * Each action returns the service's model with HTTP 200.
 */
using BookingApp.ApplicationServices.Contracts;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ResModels.Vehicle;
using BookingApp.Services.Contracts;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace BookingApp.Controllers
{
    [ApiController]
    [Route("api/[controller]/[action]")]
    public class VehicleRentController : BaseController
    {
        private IVehicleService _service;
        private readonly ILogger<PubController> _logger;
        private readonly IConfiguration Configuration;

        /// <summary>
        /// Configuration, commonService and webHostEnvironment go to BaseController, and the
        /// configuration is also kept in the local field.
        /// </summary>
        public VehicleRentController(ILogger<PubController> logger, IVehicleService service, IConfiguration configuration, ICommonService commonService, IWebHostEnvironment webHostEnvironment) : base(configuration, commonService, webHostEnvironment)
        {
            _logger = logger;
            _service = service;
            Configuration = configuration;
        }

        /// <summary>
        /// Get featured vehicles with pagination
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> getFeaturedVehicles(int? pageNo, int? pageSize)
        {
            // Only null values are defaulted. For example, ?pageSize=3 gives page 1 with size 3,
            // while pageNo=-1 is passed on unchanged.
            PageBaseReqModel page = new PageBaseReqModel()
            {
                pageNo = pageNo ?? 1,
                pageSize = pageSize ?? 9
            };
            GetFeaturedVehiclesResModel res = new GetFeaturedVehiclesResModel();
            res = await _service.getFeaturedVehicles(page);
            return Ok(res);
        }

        /// <summary>
        /// Get vehicles with search and filter options
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> getVehicles([FromBody] GetStaysReqModel? req)
        {
            // Search input is bound to GetStaysReqModel, the same model the stay search uses. For
            // example, pageNo -2 and pageSize 0 become 1 and 10.
            if (req == null) req = new GetStaysReqModel();
            req.pageNo = req.pageNo <= 0 ? 1 : req.pageNo;
            req.pageSize = req.pageSize <= 0 ? 10 : req.pageSize;

            GetVehiclesResModel res = new GetVehiclesResModel();
            res = await _service.getVehicles(req);
            return Ok(res);
        }


        /// <summary>
        /// Get vehicle detail by ID
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> getVehicleById(int vehicleId)
        {
            // This calls the same getVehicleByVehicleId as VehicleController does, with no id
            // check here.
            GetVehiclesResModel res = new GetVehiclesResModel();
            res = await _service.getVehicleByVehicleId(vehicleId);
            return Ok(res);
        }


    }
}
