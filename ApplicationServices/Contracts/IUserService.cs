/*
 * Declares asynchronous user-account operations. They cover per-user gallery and address
 * management, logo, password and profile changes, registration and login, and user listing,
 * status, deletion and creation, each returning a result model inside a task.
 */
using BookingApp.Common.Entities.Dtos;
using BookingApp.Common.Entities.ReqModels.Users;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Entities.ResModel.Address;
using BookingApp.Common.Entities.ResModel.AuthModels;
using BookingApp.Common.Entities.ResModel.users;
using BookingApp.Common.Models.ReqModels.Users;
using BookingApp.Common.Models.ResModels.users;

namespace BookingApp.ApplicationServices.Contracts
{
    public interface IUserService
    {
        /// <summary>
        /// File path, caption and file type are all strings placed before the owning user id, so
        /// swapped arguments still compile.
        /// </summary>
        Task<BaseResponseModel> AddGallery(string filePath, string caption, string filetype,int user_id);
        /// <summary>
        /// The first id names the gallery entry; the second is the acting user.
        /// </summary>
        Task<BaseResponseModel> delMchGallery(int Id, int user_id);
        Task<GetMerchantGalleryResModel> getMchGallery(int user_id);

        Task<BaseResponseModel> createAddress(AddressViewModel req, int user_id);
        Task<BaseResponseModel> updateAddress(AddressViewModel req, int user_id);
        Task<BaseResponseModel> delAddress(int AddressId, int user_id);
        Task<GetAddressResModel> getAddress(int user_id);


        Task<BaseResponseModel> SaveLogo(string docPath, int user_id);
        Task<BaseResponseModel> changePassword(ChangePasswordReqModel req, int user_id);
        /// <summary>
        /// Returns the same model type as login rather than a plain response.
        /// </summary>
        Task<LoginResModel> UpdateProfile(UpdateProfileReqModel req, int user_id);

        #region with jwt token
        /// <summary>
        /// use for user regsitration 
        /// </summary>
        Task<BaseResponseModel> register(AuthenticationReqModel req);


        Task<LoginResModel> login(AuthenticationReqModel req);


        /// <summary>
        /// These three listings take the same request model and return the same result type.
        /// </summary>
        Task<GetUserResModel> getUsers(GetUserReqModel req);
        Task<GetUserResModel> getUsersByCreatedId(GetUserReqModel req);
        Task<GetUserResModel> getMerchantsByFranchiseId(GetUserReqModel req);

        Task<BaseResponseModel> UpdateUserActiveStatus(UpdateUserStatusReqModel req);

        Task<BaseResponseModel> DeleteUser(int user_id);

        Task<BaseResponseModel> createUser(CreateUserReqModel req);
        Task<GetUserResModel> getUserById(int user_id);
        #endregion with jwt token
    }
}
