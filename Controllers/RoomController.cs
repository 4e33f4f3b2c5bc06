/*
 * Exposes room management as authenticated HTTP endpoints that pass each request to IRoomService
 * and wrap its result in a 200 OK response. Success or failure therefore travels in the body's
 * Status and Message rather than in the status code. CreateRoom, delRoom, updateRoomAddress,
 * AddRoomGallery and delRoomGallery first read the caller's id through the inherited
 * getLoggedinUserId. AddRoomGallery is the only action with logic of its own: it validates the
 * form, checks that the caller owns or created the room, saves the image through the inherited
 * SaveImageFile, and only then records it.
 */
using BookingApp.ApplicationServices.Contracts;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Services.Contracts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;

namespace BookingApp.Controllers
{
    /// <summary>
    /// Class-level Authorize covers every action here. The route template yields paths such as
    /// api/Room/CreateRoom or api/Room/getRoomByRoomId?roomId=7, because [controller] drops the
    /// Controller suffix and [action] is the method name.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]/[action]")]

    public class RoomController : BaseController
    {
        private readonly ILogger<PubController> _logger;
        /// <summary>
        /// Service that every action delegates to; it is set once in the constructor and not
        /// reassigned.
        /// </summary>
        IRoomService _roomService;
        private readonly IConfiguration Configuration;

        /// <summary>
        /// Dependencies arrive by injection. configuration, commonService and webHostEnvironment
        /// are also handed to BaseController, which provides the getLoggedinUserId and
        /// SaveImageFile calls used below.
        /// </summary>
        public RoomController(ILogger<PubController> logger, IRoomService roomService, IConfiguration configuration, ICommonService commonService, IWebHostEnvironment webHostEnvironment) : base(configuration, commonService, webHostEnvironment)
        {
            _logger = logger;
            _roomService = roomService;
            Configuration = configuration;
         
        }


        [HttpPost]
        public async Task<IActionResult> CreateRoom(Common.Models.ReqModels.Room.CreateRoomBasicReqModel req)
        {
            var res = new BaseResponseModel();
           
            // CreatedBy is overwritten with the authenticated caller's id, so any value the client
            // sent is replaced. req.RoomBasicInfo has to be non-null for this assignment to
            // succeed.
            var user_id = getLoggedinUserId();
               req.RoomBasicInfo.CreatedBy = user_id;
            

            res = await _roomService.createRoom(req);
            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> createRoomNearbyPlace(Common.Models.Dtos.Room.RoomNearbyPlaceViewModel req)
        {
            var res = new BaseResponseModel();
           
            res = await _roomService.createRoomNearbyPlace(req);
            return Ok(res);
        }


        /// <summary>
        /// With [ApiController], complex parameters like this filter model are bound from the JSON
        /// request body by default.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> getRoomByOwner(GetRoomsReqModel req)
        {
            var res = new Common.Models.ResModels.Room.GetRoomResModel();
            res = await _roomService.getRoomByOwner(req);
            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> getRoomForFranchiseVerfication(GetRoomsReqModel req)
        {
            var res = new Common.Models.ResModels.Room.GetRoomResModel();
            res = await _roomService.getRoomForFranchiseVerfication(req);
            return Ok(res);
        }


        /// <summary>
        /// roomId comes from the query string, and whatever the service returns is sent back
        /// unchanged with status 200.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> getRoomByRoomId(int roomId)
        {
            var res = new Common.Models.ResModels.Room.GetRoomDetailResModel();
            res = await _roomService.getRoomByRoomId(roomId);
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> getRoomNearbyPlaces(int roomId)
        {
            var res = new Common.Models.ResModels.Room.GetRoomNearbyPlacesResModel();
            res = await _roomService.getRoomNearbyPlaces(roomId);
            return Ok(res);
        }


        [HttpGet]
        public async Task<IActionResult> getRoomFacilities(int roomId)
        {
            var res = new Common.Models.ResModels.Room.GetRoomFacilitiesResModel();
            res = await _roomService.getRoomFacilities(roomId);
            return Ok(res);
        }

        /// <summary>
        /// Both ids are query parameters, e.g. ?roomId=7&amp;catId=2, and are passed to the service
        /// in that order.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> getRoomRemainingFacilitiesByCat(int roomId,int catId)
        {
            var res = new Common.Models.ResModels.Room.GetRoomRemainingFacilitiesResModel();
            res = await _roomService.getRoomRemainingFacilitiesByCat(roomId,catId);
            return Ok(res);
        }


        [HttpDelete]
        public async Task<IActionResult> delRoom(int roomId)
        {
            var res = new BaseResponseModel();
            // Room deletion passes the caller's id alongside roomId, whereas the nearby-place and
            // facility deletes below pass only the record id.
            var user_id = getLoggedinUserId();
            res = await _roomService.delRoom(roomId, user_id);
            return Ok(res);
        }

        [HttpDelete]
        public async Task<IActionResult> delRoomNearbyPlace(int nearbyId)
        {
            var res = new BaseResponseModel();
            res = await _roomService.delRoomNearbyPlace(nearbyId);
            return Ok(res);
        }

        [HttpDelete]
        public async Task<IActionResult> delRoomFacility(int facilityId)
        {
            var res = new BaseResponseModel();
            res = await _roomService.delFacility(facilityId);
            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> updateFacilityAdditionalCharges(UpdateFacChargesReqModel req)
        {
            var res = new BaseResponseModel();
            res = await _roomService.updateFacilityAdditionalCharges(req);
            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> AddRoomRemaingFacilitiesByCat(AddRemainingRoomFacByCat req)
        {
            var res = new BaseResponseModel();
            res = await _roomService.AddRoomRemaingFacilitiesByCat(req);
            return Ok(res);
        }


        /// <summary>
        /// roomId and addressId are read from the query string, and the caller's id is passed to
        /// the service as the third argument.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> updateRoomAddress(int roomId,int addressId)
        {
            var res = new BaseResponseModel();
            var user_id = getLoggedinUserId();
            res = await _roomService.updateRoomAddress(roomId, addressId, user_id);
            return Ok(res);
        }


        [HttpPost]
        public async Task<IActionResult> updateRoomBasicInfo(Common.Models.ReqModels.RoomUpdate.RoomBasicInfoUpdateReqModel req)
        {
            var res = new BaseResponseModel();
            res = await _roomService.updateRoomBasicInfo(req);
            return Ok(res);
        }


        [HttpPost]
        public async Task<IActionResult> updateRoomCapacity(Common.Models.Dtos.Room.RoomCapacityViewModel req)
        {
            var res = new BaseResponseModel();
            res = await _roomService.updateRoomCapacity(req);
            return Ok(res);
        }


        [HttpPost]
        public async Task<IActionResult> updateRoomBedAndBath(Common.Models.Dtos.Room.RoomBedViewModel req)
        {
            var res = new BaseResponseModel();
            res = await _roomService.updateRoomBedAndBath(req);
            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> updateRoomPolicy(Common.Models.ReqModels.RoomUpdate.RoomPolicyUpdateReqModel req)
        {
            var res = new BaseResponseModel();
            res = await _roomService.updateRoomPolicy(req);
            return Ok(res);
        }



        /// <summary>
        /// [FromForm] binds the multipart form, including the uploaded File. In this model
        /// req.UserId carries the room id and v_doc_type carries the caption.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> AddRoomGallery([FromForm] Common.Entities.ReqModels.Users.VerifyMerchantReqModel req)
        {
            var res = new BaseResponseModel();
            var user_id = getLoggedinUserId();

            // Checks run in order and the first failure wins. For example, a request missing both
            // caption and file reports only "Caption is required". No file is saved on any
            // failure.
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
                // Reached when Length exceeds 5000000, so a file of exactly 5000000 passes this
                // check.
                res.Status = false;
                res.Message = "File  size is too large.";
            }
            else if (!(await _roomService.getRoomByRoomId(req.UserId)).data.Any(x => x.RoomBasicInfo?.OwnerId == user_id || x.RoomBasicInfo?.CreatedBy == user_id))
            {
                // Reached when no room returned for req.UserId has the caller as OwnerId or
                // CreatedBy. An empty result or a null RoomBasicInfo counts as no match, so a room
                // held by another user reads the same as a missing one.
                res.Status = false;
                res.Message = "Room not found";
            }
            else
            {

                // The image is written under the Room folder, keyed by the room id, before any
                // service call. The gallery record is added only when the save reports Status
                // true.
                var fileRes = SaveImageFile(req.File, req.UserId, Common.Const.Constants.Folders.Room.ToString());
                if (fileRes.Status)
                {

                    // The save's Message is stored together with the caption and the fixed type
                    // "Image". It is then echoed to the client in ExtraMessage of the service's
                    // response.
                    res = await _roomService.AddRoomGallery(fileRes.Message, req.v_doc_type, "Image", req.UserId);
                    res.ExtraMessage = fileRes.Message;

                }
                else
                {
                    // A failed save skips the service call and forwards the save's own error text.
                    res.Status = false;
                    res.Message = fileRes.Message;
                }
            }
            // Validation failures are also returned with 200, so callers have to read Status to
            // detect them.
            return Ok(res);
        }


        [HttpDelete]
        public async Task<IActionResult> delRoomGallery(int galleryId)
        {
            var res = new BaseResponseModel();
            var user_id = getLoggedinUserId();
            // Gallery removal passes the caller's id with galleryId, as delRoom does for rooms.
            res = await _roomService.delRoomGallery(galleryId,user_id);
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> GetRoomGallery(int id)
        {
            // Returns getRoomGallery's result for id in the merchant gallery response model.
            var res = new Common.Models.ResModels.users.GetMerchantGalleryResModel();
            res = await _roomService.getRoomGallery(id);
            return Ok(res);
        }
        
        /// <summary>
        /// status and isActivated are two separate query flags, forwarded to the service unchanged
        /// together with roomId.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> updateRoomStatus(int roomId,bool status, bool isActivated)
        {
            var res = new BaseResponseModel();
            res = await _roomService.updateRoomStatus(roomId, status, isActivated);
            return Ok(res);
        }

    }
   
}
