using BookingApp.Common.Entities.Dtos;

namespace BookingApp.Common.Entities.ResModel.AuthModels
{
    /// <summary>
    /// Login and profile answer; Token holds the signed JWT after a successful login.
    /// </summary>
    public class LoginResModel : BaseResponseModel
    {
        public UserViewModel? data { get; set; }
        public string? Token { get; set; }
    }
}
