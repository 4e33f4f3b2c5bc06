using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using BookingApp.ApplicationServices.Contracts;
using BookingApp.Common.Entities.ReqModels.Users;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Entities.ResModel.AuthModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.IdentityModel.Tokens;

namespace BookingApp.Controllers
{
    /// <summary>
    /// Public account routes: registration, and login answering a signed JWT.
    /// </summary>
    [ApiController]
    [Route("api/[controller]/[action]")]
    public class PubController : BaseController
    {
        private IUserService _userService;

        public PubController(IUserService userService, IConfiguration configuration, ICommonService commonService, IWebHostEnvironment webHostEnvironment) : base(configuration, commonService, webHostEnvironment)
        {
            _userService = userService;
        }

        [HttpPost]
        public async Task<IActionResult> Register(AuthenticationReqModel req)
        {
            BaseResponseModel res = await _userService.register(req);
            return Ok(res);
        }

        [HttpPost]
        public async Task<IActionResult> Login(AuthenticationReqModel req)
        {
            LoginResModel res = await _userService.login(req);
            // A failed login still answers 200 with Status false. Only a successful login that
            // returns user data gets a token.
            if (res.Status && res.data != null)
            {
                // NameIdentifier is the claim getLoggedinUserId reads back, and Role carries the
                // user type. Name falls back to "" because a Claim cannot hold a null value.
                var claims = new[]
                {
                    new Claim(ClaimTypes.NameIdentifier, res.data.UserId.ToString()),
                    new Claim(ClaimTypes.Name, res.data.Name ?? ""),
                    new Claim(ClaimTypes.Role, res.data.UserType.ToString())
                };
                // Jwt:Key must be configured, or this line throws. HMAC-SHA256 signing needs a key
                // of at least 32 bytes.
                var key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(_configuration["Jwt:Key"]!));
                // Issuer and audience must match what token validation checks. The token lasts 12
                // hours from issue, counted in UTC.
                var token = new JwtSecurityToken(
                    issuer: _configuration["Jwt:Issuer"],
                    audience: _configuration["Jwt:Audience"],
                    claims: claims,
                    expires: DateTime.UtcNow.AddHours(12),
                    signingCredentials: new SigningCredentials(key, SecurityAlgorithms.HmacSha256));
                res.Token = new JwtSecurityTokenHandler().WriteToken(token);
            }
            return Ok(res);
        }
    }
}
