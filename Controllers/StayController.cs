/*
 * Serves stay browsing at api/Stay/{action}. Each action normalizes its paging or id input, passes
 * it to the injected IStayService and returns the service's model with HTTP 200. Paging defaults
 * differ by endpoint: the featured list fills missing values with page 1 and size 9, while the
 * search list replaces non-positive values with page 1 and size 10.
 */
using BookingApp.ApplicationServices.Contracts;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ResModels.stays;
using BookingApp.Services.Contracts;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace BookingApp.Controllers
{
    [ApiController]
    [Route("api/[controller]/[action]")]
    public class StayController : BaseController
    {
        private IStayService _service;
        private readonly ILogger<PubController> _logger;
        private readonly IConfiguration Configuration;

        public StayController(ILogger<PubController> logger, IStayService service, IConfiguration configuration, ICommonService commonService, IWebHostEnvironment webHostEnvironment) : base(configuration, commonService, webHostEnvironment)
        {
            _logger = logger;
            _service = service;
            Configuration = configuration;
        }

        /// <summary>
        /// Get featured stays with pagination
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> getFeaturedStays(int? pageNo, int? pageSize)
        {
            // Only absent query values get defaults. For example, ?pageNo=3 gives page 3 with size
            // 9, but an explicit pageNo=0 is passed on unchanged.
            PageBaseReqModel page = new PageBaseReqModel()
            {
                pageNo = pageNo ?? 1,
                pageSize = pageSize ?? 9
            };
            GetFeaturedStaysResModel res = new GetFeaturedStaysResModel();
            res = await _service.getFeaturedStays(page);
            return Ok(res);
        }

        /// <summary>
        /// Get stays with search and filter options
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> getStays([FromBody] GetStaysReqModel? req)
        {
            // A null body becomes a default request, so neither the paging fixes below nor the
            // service ever see null.
            if (req == null) req = new GetStaysReqModel();
            // Example: pageNo 0 and pageSize -5 become 1 and 10, while pageNo 4 and pageSize 25
            // stay as sent.
            req.pageNo = req.pageNo <= 0 ? 1 : req.pageNo;
            req.pageSize = req.pageSize <= 0 ? 10 : req.pageSize;

            var res = await _service.getStays(req);
            return Ok(res);
        }

        /// <summary>
        /// Get stay detail by ID
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> getStayById(int stayId)
        {
            // Ids of zero or below get a 400 with a status/message body, and the service is not
            // called.
            if (stayId <= 0)
            {
                return BadRequest(new { status = false, message = "Invalid stay ID" });
            }

            var res = await _service.getStayById(stayId);
            return Ok(res);
        }
    }
}
