/*
 * Exposes trip management as authenticated HTTP endpoints covering trip create and update, owner
 * and franchise-verification listings, itinerary days and their details, facilities, gallery
 * images and status. Each action forwards its input to ITripService and returns the service's
 * model inside a 200 OK, so outcomes are signalled by the body's Status and Message. CreateTrip
 * stamps the caller's id from the inherited getLoggedinUserId onto the request. AddTripGallery
 * validates the form and saves the image through the inherited SaveImageFile before the service
 * records it.
 */
using BookingApp.ApplicationServices.Contracts;
using BookingApp.Common.Entities.ReqModels.Users;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ResModels.Trip;
using BookingApp.Services.Contracts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using BookingWebApp.Common.Entities.ReqModels.Trip;
using BookingApp.Common.Models.Trip;
using BookingApp.Common.Models.ReqModels.Vehicle;
using System.Security.Claims;
using System.IdentityModel.Tokens.Jwt;

namespace BookingApp.Controllers
{
    /// <summary>
    /// Every action requires an authenticated caller. Routes follow api/TripMng/{method name}, e.g.
    /// api/TripMng/GetTripByTripId?tripId=3.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]/[action]")]

    public class TripMngController : BaseController
    {
        private readonly ILogger<PubController> _logger;
        ITripService _service;
        private readonly IConfiguration Configuration;

        /// <summary>
        /// Only the logger, trip service and configuration are kept here. Configuration,
        /// commonService and webHostEnvironment also go to BaseController, which supplies the
        /// helper calls used below.
        /// </summary>
        public TripMngController(ILogger<PubController> logger, ITripService service, IConfiguration configuration, ICommonService commonService, IWebHostEnvironment webHostEnvironment) : base(configuration, commonService, webHostEnvironment)
        {
            _logger = logger;
            _service = service;
            Configuration = configuration;

        }


        [Authorize]
        [HttpPost]
        public async Task<IActionResult> CreateTrip(CreateTripReqModel req)
        {
            var res = new BaseResponseModel();
            var user_id = getLoggedinUserId();
            // Only creation stamps CreatedBy. UpdateTripBasicInfo takes the same model and leaves
            // that field as the client sent it.
            req.CreatedBy = user_id;

            res = await _service.CreateTrip(req);
            return Ok(res);
        }

        [Authorize]
        [HttpPost]
        public async Task<IActionResult> UpdateTripBasicInfo(CreateTripReqModel req)
        {
            var res = new BaseResponseModel();
            res = await _service.UpdateTripBasicInfo(req);
            return Ok(res);
        }


        /// <summary>
        /// Trips are filtered with GetRoomsReqModel, the same request model the room listings use.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> GetTripsByOwner(GetRoomsReqModel req)
        {
            var res = new GetTripsResModel();
            res = await _service.GetTripsByOwner(req);
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> GetTripByTripId(int tripId)
        {
            // A single-trip lookup uses the same response model as the owner listing, with tripId
            // taken from the query string.
            var res = new GetTripsResModel();
            res = await _service.GetTripByTripId(tripId);
            return Ok(res);
        }



        [HttpPost]
        public async Task<IActionResult> AddTripItineraryDay(TripItineraryDayDataModel req)
        {
            var res = new BaseResponseModel();
            res = await _service.AddTripItineraryDay(req);
            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> UpdateTripItineraryDay(TripItineraryDayDataModel req)
        {
            var res = new BaseResponseModel();
            res = await _service.UpdateTripItineraryDay(req);
            return Ok(res);
        }

        /// <summary>
        /// Deletion here is an HTTP GET keyed by id from the query string, e.g.
        /// DeleteTripItineraryDay?id=12. Itinerary day details have a matching add, update and
        /// delete set below.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> DeleteTripItineraryDay(int id)
        {
            var res = new BaseResponseModel();
            res = await _service.DeleteTripItineraryDay(id);
            return Ok(res);
        }

        /// <summary>
        /// Day details use their own data model and service calls, separate from the day records
        /// above.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> AddTripItineraryDayDetail(TripItineraryDayDetailDataModel req)
        {
            var res = new BaseResponseModel();
            res = await _service.AddTripItineraryDayDetail(req);
            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> UpdateTripItineraryDayDetail(TripItineraryDayDetailDataModel req)
        {
            var res = new BaseResponseModel();
            res = await _service.UpdateTripItineraryDayDetail(req);
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> DeleteTripItineraryDayDetail(int id)
        {
            var res = new BaseResponseModel();
            res = await _service.DeleteTripItineraryDayDetail(id);
            return Ok(res);
        }



        /// <summary>
        /// [FromBody] is explicit here; the other complex parameters get the same JSON body binding
        /// implicitly from [ApiController].
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> AddTripFacilities([FromBody] AddTripFacilitiesReqModel req)
        {
            var res = new BaseResponseModel();
            res = await _service.AddTripFacilities(req);
            return Ok(res);
        }

        /// <summary>
        /// id is passed directly to RemoveTripFacility. Removal is a GET, like the itinerary
        /// deletes.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> RemoveTripFacility(int id)
        {
            var res = new BaseResponseModel();
            res = await _service.RemoveTripFacility(id);
            return Ok(res);
        }

        /// <summary>
        /// Uses the vehicle gallery form model, in which VehicleId carries the trip id for both the
        /// save folder key and the service call.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> AddTripGallery([FromForm] AddVehicleGalleryReqModel req)
        {
            var res = new BaseResponseModel();


            // Same ordered checks as the room gallery upload but with no ownership lookup: caption
            // first, then file presence, then size. Length above 5000000 fails and exactly 5000000
            // passes.
            if (string.IsNullOrEmpty(req.v_doc_type))
            {
                res.Status = false;
                res.Message = "Caption is required";

            }
            else if (req.File == null)
            {
                res.Status = false;
                res.Message = "File is required";
            }
            else if (req.File.Length > 5000000)
            {
                res.Status = false;
                res.Message = "File  size is too large.";
            }
            else
            {

                // The image goes to the Trip folder under the trip id, and the service records it
                // only when the save reports Status true.
                var fileRes = SaveImageFile(req.File, req.VehicleId, Common.Const.Constants.Folders.Trip.ToString());
                if (fileRes.Status)
                {

                    // The save's Message is stored with the caption and type "Image", and is
                    // returned to the client in ExtraMessage.
                    res = await _service.AddTripGallery(fileRes.Message, req.v_doc_type, "Image", req.VehicleId);
                    res.ExtraMessage = fileRes.Message;

                }
                else
                {
                    // On a failed save, the save's error text is returned and the service is not
                    // called.
                    res.Status = false;
                    res.Message = fileRes.Message;
                }
            }
            return Ok(res);
        }

        [HttpDelete]
        public async Task<IActionResult> delTripGallery(int galleryId)
        {
            var res = new BaseResponseModel();
            // Only galleryId is passed to the service, whereas the room gallery delete also passes
            // the caller's id.
            res = await _service.delTripGallery(galleryId);
            return Ok(res);
        }






        [HttpGet]
        public async Task<IActionResult> updateTripStatus(int tripId, bool status, bool isActivated)
        {
            // tripId, status and isActivated are read from the query string and passed to the
            // service unchanged.
            var res = new BaseResponseModel();
            res = await _service.updateTripStatus(tripId, status, isActivated);
            return Ok(res);
        }




        [HttpPost]
        public async Task<IActionResult> getTripsForFranchiseVerification(GetRoomsReqModel req)
        {
// Returns the franchise-verification trip listing, filtered by the shared GetRoomsReqModel.
var res = new GetTripsResModel();
            res = await _service.getTripsForFranchiseVerification(req);
            return Ok(res);
        }


    }
}
