using System.Security.Claims;
using BookingApp.ApplicationServices.Contracts;
using BookingApp.Common.Entities.ResModel;
using Microsoft.AspNetCore.Mvc;

namespace BookingApp.Controllers
{
    /// <summary>
    /// Shared by every API controller: the caller's id from the JWT and saving uploaded images under
    /// the web root, where static files serve them.
    /// </summary>
    public class BaseController : ControllerBase
    {
        protected readonly IConfiguration _configuration;
        protected readonly ICommonService _commonService;
        protected readonly IWebHostEnvironment _webHostEnvironment;

        public BaseController(IConfiguration configuration, ICommonService commonService, IWebHostEnvironment webHostEnvironment)
        {
            _configuration = configuration;
            _commonService = commonService;
            _webHostEnvironment = webHostEnvironment;
        }

        /// <summary>
        /// The user id claim of the JWT, or 0 when nobody is logged in.
        /// </summary>
        protected int getLoggedinUserId()
        {
            int.TryParse(User.FindFirstValue(ClaimTypes.NameIdentifier), out int userId);
            return userId;
        }

        /// <summary>
        /// Saves the upload as folder/id_guid.ext under the web root; Message holds the relative URL.
        /// </summary>
        protected BaseResponseModel SaveImageFile(IFormFile file, int id, string folder)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                string directory = Path.Combine(WebRoot(_webHostEnvironment), folder);
                Directory.CreateDirectory(directory);
                string fileName = $"{id}_{Guid.NewGuid():N}{Path.GetExtension(file.FileName)}";
                using (var stream = new FileStream(Path.Combine(directory, fileName), FileMode.Create))
                {
                    file.CopyTo(stream);
                }
                res.Status = true;
                res.Message = $"/{folder}/{fileName}";
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return res;
        }

        public static string WebRoot(IWebHostEnvironment environment)
        {
            return environment.WebRootPath ?? Path.Combine(environment.ContentRootPath, "wwwroot");
        }
    }
}
