/*
 * Serves trip browsing at api/Trip/{action} by passing normalized paging or a trip id to the
 * injected ITripService and returning its GetTripsResModel result with HTTP 200. Featured trips
 * default missing paging to page 1 and size 9, while the search endpoint turns non-positive values
 * into page 1 and size 10. Unlike the stay detail action, the trip detail action does no id check
 * of its own.
 */
using BookingApp.ApplicationServices.Contracts;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.ReqModels.Trip;
using BookingApp.Common.Models.ResModels.Trip;
using BookingApp.Services.Contracts;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace BookingApp.Controllers
{
    [ApiController]
    [Route("api/[controller]/[action]")]
    public class TripController : BaseController
    {
        private ITripService _service;
        private readonly ILogger<PubController> _logger;
        private readonly IConfiguration Configuration;

        /// <summary>
        /// Dependencies arrive through dependency injection. Configuration, commonService and
        /// webHostEnvironment go to BaseController, and the same configuration is also kept in the
        /// local field.
        /// </summary>
        public TripController(ILogger<PubController> logger, ITripService service, IConfiguration configuration, ICommonService commonService, IWebHostEnvironment webHostEnvironment) : base(configuration, commonService, webHostEnvironment)
        {
            _logger = logger;
            _service = service;
            Configuration = configuration;
        }

        /// <summary>
        /// Get featured trips with pagination
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> getFeaturedTrips(int? pageNo, int? pageSize)
        {
            PageBaseReqModel page = new PageBaseReqModel()
            {
                pageNo = pageNo ?? 1,
                pageSize = pageSize ?? 9
            };
            GetTripsResModel res = new GetTripsResModel();
            res = await _service.getFeaturedTrips(page);
            return Ok(res);
        }

        /// <summary>
        /// Get trips with search and filter options
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> getTrips([FromBody] GetTripsReqModel? req)
        {
            // A null body is replaced with a default request so the paging checks below can read
            // it. For example, a pageSize of 0 becomes 10.
            if (req == null) req = new GetTripsReqModel();
            req.pageNo = req.pageNo <= 0 ? 1 : req.pageNo;
            req.pageSize = req.pageSize <= 0 ? 10 : req.pageSize;

            GetTripsResModel res = new GetTripsResModel();
            res = await _service.getTrips(req);
            return Ok(res);
        }

        /// <summary>
        /// Get trip detail by ID
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> getTripById(int tripId)
        {
            // Any tripId, including zero or a negative value, goes straight to the service, and
            // whatever it returns is sent with 200.
            GetTripsResModel res = new GetTripsResModel();
            res = await _service.GetTripByTripId(tripId);
            return Ok(res);
        }
    }
}
