/*
 * Handles vehicle management at api/Vehicle/{action}: creating and updating vehicles, their
 * cities, facilities, gallery images, inspections and inspection images, and listing vehicles by
 * owner or for franchise verification. The class-level [Authorize] makes every action require an
 * authenticated caller. Every action returns its response model with HTTP 200, so success or
 * failure shows in the model's Status and Message rather than in the HTTP code. Most actions pass
 * the bound request or id straight to the injected IVehicleService. The two image uploads differ:
 * they validate the form file, save it with SaveImageFile and only then record it through the
 * service.
 */
using BookingApp.ApplicationServices.Contracts;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ReqModels.Vehicle;
using BookingApp.Common.Models.ResModels.Room;
using BookingApp.Common.Models.ResModels.Vehicle;
using BookingApp.Services.Contracts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System.Security.Claims;
using static BookingApp.Common.Const.Constants;

namespace BookingApp.Controllers
{


    [Authorize]
    [ApiController]
    [Route("api/[controller]/[action]")]
    public class VehicleController : BaseController
    {

        private IVehicleService _service;
        private readonly ILogger<PubController> _logger;
        private readonly Microsoft.Extensions.Configuration.IConfiguration Configuration;
        /// <summary>
        /// Dependencies come from dependency injection. Configuration, commonService and
        /// webHostEnvironment are handed to BaseController, and the configuration is also kept in
        /// the local field.
        /// </summary>
        public VehicleController(ILogger<PubController> logger, IVehicleService vehicleService, Microsoft.Extensions.Configuration.IConfiguration configuration, ICommonService commonService, IWebHostEnvironment webHostEnvironment) : base(configuration, commonService, webHostEnvironment)
        {
            _logger = logger;
            _service = vehicleService;
            Configuration = configuration;
        }

        [Authorize]
        [HttpPost]
        public async Task<IActionResult> CreateVehicle(BookingApp.Common.Models.VehicleDataModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            // CreatedBy is overwritten with the logged-in user's id, so any value the client sent
            // in the body for it is replaced.
            int userId = getLoggedinUserId();
            req.CreatedBy = userId;
            res = await _service.createVehicle(req);
            return Ok(res);
        }
        [HttpPost]
        public async Task<IActionResult> AddVehicleCities(AddVehicleCitiesReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            res = await _service.addVehicleCities(req);
            return Ok(res);
        }


        [HttpGet]
        public async Task<IActionResult> DelVehicleCity(int id)
        {
            BaseResponseModel res = new BaseResponseModel();
            res = await _service.DelVehicleCity(id);
            return Ok(res);
        }

        [Authorize]
        [HttpPost]
        public async Task<IActionResult> UpdateVehicle(BookingApp.Common.Models.VehicleDataModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            // Unlike CreateVehicle, no user id is stamped on the model, and the body goes to the
            // service as sent.
            res = await _service.updateVehicle(req);
            return Ok(res);
        }

        [Authorize]
        [HttpPost]
        public async Task<IActionResult> GetVehiclesByOwner(GetRoomsReqModel req)
        {
            GetVehiclesResModel res = new GetVehiclesResModel();
            // The filter comes from the GetRoomsReqModel body as sent; the logged-in user's id is
            // not read here.
            res = await _service.getVehiclesByOwner(req);
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> getVehicleByVehicleId(int vehicleId)
        {
            // The same service call backs VehicleRentController.getVehicleById.
            GetVehiclesResModel res = new GetVehiclesResModel();
            res = await _service.getVehicleByVehicleId(vehicleId);
            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> getVehiclesForFranchiseVerification(GetRoomsReqModel req)
        {
            GetVehiclesResModel res = new GetVehiclesResModel();
            res = await _service.getVehiclesForFranchiseVerification(req);
            return Ok(res);
        }


        /// <summary>
        /// The vehicleId is bound from the request like the other simple-typed parameters here, and
        /// it goes to the service with no check.
        /// </summary>
        [HttpDelete]
        public async Task<IActionResult> delVehicle(int vehicleId)
        {
            BaseResponseModel res = new BaseResponseModel();
            res = await _service.delVehicle(vehicleId);
            return Ok(res);
        }


        [HttpDelete]
        public async Task<IActionResult> delVehicleFacility(int facilityId)
        {
            BaseResponseModel res = new BaseResponseModel();
            res = await _service.delVehicleFacility(facilityId);
            return Ok(res);
        }


        /// <summary>
        /// The query keys are vehicalId and catId, spelled as the parameters are. The response
        /// reuses the room remaining-facilities model.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> getVehicleRemainingFacilitiesByCat(int vehicalId, int catId)
        {
            GetRoomRemainingFacilitiesResModel res = new GetRoomRemainingFacilitiesResModel();
            res = await _service.getVehicalRemainingFacilitiesByCat(vehicalId, catId);
            return Ok(res);
        }


        [HttpPost]
        public async Task<IActionResult> AddVehicleRemaingFacilitiesByCat(AddRemainingVehicleFacByCat req)
        {
            BaseResponseModel res = new BaseResponseModel();
            res = await _service.AddVehicleRemaingFacilitiesByCat(req);
            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> AddVehicleGallery([FromForm] AddVehicleGalleryReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            // Checks run in order and stop at the first failure: an empty v_doc_type, then a
            // missing file, then the size. The limit is 5,000,000 bytes, so a 5,000,001-byte file
            // is rejected and a 5,000,000-byte one is accepted.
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
                // The image is saved first under the folder name Folders.VEHICLES.ToString(). On
                // success, the save result's Message is what the service records along with the
                // caption and the fixed type "Image".
                BaseResponseModel fileRes = SaveImageFile(req.File, req.VehicleId, Folders.VEHICLES.ToString());
                if (fileRes.Status == true)
                {
                    res = await _service.AddVehicleGallery(fileRes.Message, req.v_doc_type, "Image", req.VehicleId);
                    // The saved value is echoed in ExtraMessage, so the client gets it alongside
                    // the service's own Message.
                    res.ExtraMessage = fileRes.Message;
                }
                else
                {
                    // A failed save returns the save's message, and the service is not called.
                    res.Status = false;
                    res.Message = fileRes.Message;
                }

            }
            return Ok(res);
        }
        [HttpDelete]
        public async Task<IActionResult> delVehicleGallery(int galleryId)
        {
            BaseResponseModel res = new BaseResponseModel();
            res = await _service.delVehicleGallery(galleryId);
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> GetVehicleGallery(int id)
        {
            GetVehicleGalleryResModel res = new GetVehicleGalleryResModel();
            res = await _service.getVehicleGallery(id);
            return Ok(res);
        }

        /// <summary>
        /// Status changes go through a GET, with vehicleId, status and isActivated taken as query
        /// values.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> updateVehicleStatus(int vehicleId, bool status, bool isActivated)
        {
            BaseResponseModel res = new BaseResponseModel();
            res = await _service.updateVehicleStatus(vehicleId, status, isActivated);
            return Ok(res);
        }


        [HttpPost]
        public async Task<IActionResult> AddVehicleInspection(VehicleInspectionDataModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            res = await _service.AddVehicleInspection(req);
            return Ok(res);
        }


        [HttpDelete]
        public async Task<IActionResult> DelVehicleInspection(int id)
        {
            BaseResponseModel res = new BaseResponseModel();
            res = await _service.DelVehicleInspection(id);
            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> AddVehicleInspectionImage([FromForm] AddVehicleGalleryReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();

            // This follows the same flow as AddVehicleGallery, except there is no v_doc_type
            // check, so an empty caption reaches the service. Files are saved under the
            // VEHICLEINSPECTION folder name.
            if (req.File == null)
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
                BaseResponseModel fileRes = SaveImageFile(req.File, req.VehicleId, Folders.VEHICLEINSPECTION.ToString());
                if (fileRes.Status == true)
                {
                    res = await _service.AddVehicleInspectionImage(fileRes.Message, req.v_doc_type, "Image", req.VehicleId);
                    res.ExtraMessage = fileRes.Message;
                }
                else
                {
                    res.Status = false;
                    res.Message = fileRes.Message;
                }

            }
            return Ok(res);
        }
        [HttpDelete]
        public async Task<IActionResult> DelVehicleInspectionImage(int id)
        {
            BaseResponseModel res = new BaseResponseModel();
            res = await _service.delVehicleInspectionImage(id);
            return Ok(res);
        }

        /// <summary>
        /// Images are looked up by vehicleId, the same value passed as VehicleId when
        /// AddVehicleInspectionImage records them.
        /// </summary>
        [HttpGet]
        public async Task<IActionResult> GetVehicleInspectionImage(int vehicleId)
        {
            GetVehicleInspectionImagesResModel res = new GetVehicleInspectionImagesResModel();
            res = await _service.getVehicleInspectionImages(vehicleId);
            return Ok(res);
        }
    }
}
