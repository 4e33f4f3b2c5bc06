/*
 * Exposes HTTP endpoints for user accounts, addresses, profile images and merchant galleries, and
 * forwards each request to IUserService. Each action wraps the service result in a 200 OK, so
 * failures surface only through the Status and Message fields of the returned model. Many actions
 * take the acting user id from the inherited getLoggedinUserId, either always or when the request
 * carries 0. The create actions stamp a fixed user type code before calling the same createUser
 * method. The upload actions validate the form, store the file through the inherited
 * SaveImageFile, and hand the save result's Message to the service.
 */
using BookingApp.ApplicationServices.Contracts;
using BookingApp.Common.Entities.ReqModels.Users;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Entities.ResModel.AuthModels;
using BookingApp.Common.Entities.ResModel.users;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace BookingApp.Controllers
{
    /// <summary>
    /// Authorize on the class requires authentication for every action here. The route template
    /// makes the method name the last URL segment, for example api/User/GetUsers.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]/[action]")]

    public class UserController : BaseController
    {
        #region Declaration

        private IUserService _userService;
        /// <summary>
        /// Log entries from this logger are categorized under PubController.
        /// </summary>
        private readonly ILogger<PubController> _logger;
        private readonly IConfiguration Configuration;

        #endregion
        #region Constructor

        /// <summary>
        /// Configuration, common service and hosting environment go to BaseController; the logger
        /// and user service are kept here.
        /// </summary>
        public UserController(
            ILogger<PubController> logger,
            IUserService user,
            IConfiguration configuration,
            ICommonService commonService,
            IWebHostEnvironment webHostEnvironment
       ) : base(configuration, commonService, webHostEnvironment)
        {
            _logger = logger;
            _userService = user;
            Configuration = configuration;
        }

        #endregion
        [HttpPost]
        public async Task<IActionResult> GetUsers(GetUserReqModel req)
        {


            GetUserResModel res = new GetUserResModel();

            // The request model is passed through unchanged, so any filtering or paging is decided
            // by the service.
            res = await _userService.getUsers(req);


            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> getUsersByCreatedId(GetUserReqModel req)
        {


            GetUserResModel res = new GetUserResModel();
            res = await _userService.getUsersByCreatedId(req);


            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> getMerchantsByFranchiseId(GetUserReqModel req)
        {


            GetUserResModel res = new GetUserResModel();
            res = await _userService.getMerchantsByFranchiseId(req);


            return Ok(res);
        }
        [HttpGet]
        public async Task<IActionResult> GetUserById(int user_id)
        {


            GetUserResModel res = new GetUserResModel();

            // user_id is bound from the query string and is not checked before the lookup.
            res = await _userService.getUserById(user_id);


            return Ok(res);
        }
        [HttpPost]
        public async Task<IActionResult> CreateFranchise(Common.Models.ReqModels.Users.CreateUserReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            int UserId = getLoggedinUserId();
            // The fixed code overwrites any UserType the client sent, so the endpoint called
            // decides the account type. The caller's id also replaces any client-supplied UserId.
            req.UserType = 1002;
            req.UserId = UserId;

            res = await _userService.createUser(req);
            return Ok(res);
        }
        [HttpPost]
        public async Task<IActionResult> CreateStaff(Common.Models.ReqModels.Users.CreateUserReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            int UserId = getLoggedinUserId();
            // Same flow as CreateFranchise, differing only in the fixed type code.
            req.UserType = 1003;
            req.UserId = UserId;

            res = await _userService.createUser(req);
            return Ok(res);
        }
        [HttpPost]
        public async Task<IActionResult> CreateMerchant(Common.Models.ReqModels.Users.CreateUserReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            int UserId = getLoggedinUserId();
            // Same flow again with its own fixed type code; all three create actions share
            // createUser.
            req.UserType = 1004;
            req.UserId = UserId;
            // Perform data update by calling the service
            res = await _userService.createUser(req);
            return Ok(res);
        }

        /// <summary>
        /// The request goes to the service as received; no caller id is added.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> UpdateUserActiveStatus(UpdateUserStatusReqModel req)
        {
            // Prepare response model
            BaseResponseModel res = new BaseResponseModel();


            // Perform data update by calling the service
            res = await _userService.UpdateUserActiveStatus(req);

            return Ok(res);

        }

        [HttpPost]
        public async Task<IActionResult> ChangePassword(ChangePasswordReqModel req)
        {
            // Prepare response model
            BaseResponseModel res = new BaseResponseModel();


            // Perform data update by calling the service
            res = await _userService.changePassword(req, req.UserId);

            return Ok(res);

        }


        [HttpDelete]
        public async Task<IActionResult> DeleteUser(int user_id)
        {
            // Prepare response model
            BaseResponseModel res = new BaseResponseModel();

            // Call the service method
            res = await _userService.DeleteUser(user_id);
            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> uploadProfImage([FromForm] VerifyMerchantReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            // Checks run in order: document type, file presence, then size. The first failure
            // returns 200 with Status false, and the service is not called.
            if (string.IsNullOrEmpty(req.v_doc_type))
            {
                res.Status = false;
                res.Message = "Document type is required";
                return Ok(res);
            }


            if (req.File == null)
            {
                res.Status = false;
                res.Message = "Document is required";
                return Ok(res);
            }

            // Validate the file size limit
            if (req.File.Length > 5000000)
            {
                res.Status = false;
                res.Message = "Document is size is too large.";
                return Ok(res);
            }


            // The folder name comes from the enum's ToString. On success, fileRes.Message is the
            // value handed to SaveLogo.
            BaseResponseModel fileRes = SaveImageFile(req.File, req.UserId, Common.Const.Constants.Folders.ProfileImages.ToString());

            if (fileRes.Status)
            {

                res = await _userService.SaveLogo(fileRes.Message, req.UserId);
                // This is set after the service call, so it replaces any ExtraMessage the service
                // set and echoes the save result to the client.
                res.ExtraMessage = fileRes.Message;
                return Ok(res);
            }
            else
            {
                res.Status = false;
                // When saving fails, the save's own message is returned and SaveLogo is never
                // called.
                res.Message = fileRes.Message;
                return Ok(res);
            }
        }

        [HttpPost]
        public async Task<IActionResult> UpdateProfile(UpdateProfileReqModel req)
        {



            // A UserId of 0 means none was supplied, so the caller's id is used. Any nonzero value
            // is used as sent.
            int UserId = req.UserId;
            if (UserId == 0)
            {
                UserId = getLoggedinUserId();
            }
            // This action returns a LoginResModel rather than the BaseResponseModel the other
            // update actions use.
            LoginResModel res;


            // Perform data update by calling the service
            res = await _userService.UpdateProfile(req, UserId);

            return Ok(res);


        }


        [HttpPost]
        public async Task<IActionResult> createAddress(Common.Entities.Dtos.AddressViewModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            // A missing body returns Status false without calling the service.
            if (req == null)
            {
                res.Status = false;
                res.Message = "Merchant id is required";
                return Ok(res);
            }

            // Same fallback as UpdateProfile: 0 becomes the logged-in user's id.
            int UserId = req.UserId;

            if (UserId == 0)
            {
                UserId = getLoggedinUserId();
            }
            res = await _userService.createAddress(req, UserId);
            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> updateAddress(Common.Entities.Dtos.AddressViewModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            if (req == null)
            {
                res.Status = false;
                res.Message = "Merchant id is required";
                return Ok(res);
            }

            // Unlike createAddress, the caller's id is always used, and req.UserId is not
            // consulted here.
            int UserId = getLoggedinUserId();

            res = await _userService.updateAddress(req, UserId);
            return Ok(res);
        }



        [HttpDelete]
        public async Task<IActionResult> delAddress(int AddressId)
        {
            BaseResponseModel res = new BaseResponseModel();

            int UserId = getLoggedinUserId();

            // The caller's id is sent along with the address id for the service to use.
            res = await _userService.delAddress(AddressId, UserId);
            return Ok(res);
        }
        [HttpGet]
        public async Task<IActionResult> GetAddress(int id)
        {
            BookingApp.Common.Entities.ResModel.Address.GetAddressResModel res = new BookingApp.Common.Entities.ResModel.Address.GetAddressResModel();
            // With id 0 (or a missing query value, which binds to 0), the caller's own addresses
            // are returned. Any other id is used as given.
            int UserId = id;
            if (UserId == 0)
            {
                UserId = getLoggedinUserId();
            }

            res = await _userService.getAddress(UserId);


            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> GetUserAddress(int id)
        {
            BookingApp.Common.Entities.ResModel.Address.GetAddressResModel res = new BookingApp.Common.Entities.ResModel.Address.GetAddressResModel();

            // The id is passed straight through, with no 0 fallback, unlike GetAddress.
            res = await _userService.getAddress(id);


            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> AddGallery([FromForm] VerifyMerchantReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            if (string.IsNullOrEmpty(req.v_doc_type))
            {
                res.Status = false;
                res.Message = "Caption is required";
                return Ok(res);
            }


            if (req.File == null)
            {
                res.Status = false;
                res.Message = "File is required";
                return Ok(res);
            }

            // Validate the file size limit
            if (req.File.Length > 5000000)
            {
                res.Status = false;
                res.Message = "File  size is too large.";
                return Ok(res);
            }


            BaseResponseModel fileRes = SaveImageFile(req.File, req.UserId, Common.Const.Constants.Folders.MerchantImages.ToString());
            if (fileRes.Status)
            {
                // Arguments: the save result's Message, the caption, the fixed kind, and the
                // request's UserId. The caller's id is not used here.
                res = await _userService.AddGallery(fileRes.Message, req.v_doc_type, "Image", req.UserId);
                res.ExtraMessage = fileRes.Message;
                return Ok(res);
            }
            else
            {
                res.Status = false;
                res.Message = fileRes.Message;
                return Ok(res);
            }
        }

        [HttpDelete]
        public async Task<IActionResult> delGallery(int galleryId)
        {
            BaseResponseModel res = new BaseResponseModel();

            int UserId = getLoggedinUserId();

            // The caller's id travels with the gallery id for the service to use.
            res = await _userService.delMchGallery(galleryId, UserId);
            return Ok(res);
        }

        [HttpGet]
        public async Task<IActionResult> GetMchGallery(int id)
        {
            BookingApp.Common.Models.ResModels.users.GetMerchantGalleryResModel res = new BookingApp.Common.Models.ResModels.users.GetMerchantGalleryResModel();



            // The id is forwarded without a 0 fallback or a check against the caller.
            res = await _userService.getMchGallery(id);


            return Ok(res);
        }
    }
}
