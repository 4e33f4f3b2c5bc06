/*
 * Implements the user contract as a thin pass-through: each method hands its arguments unchanged
 * to the injected user repository and returns that repository's task without awaiting it. No
 * validation, mapping or error handling happens here, so whatever checking is done on ids,
 * passwords or file data is not done in this layer. Any exception the repository raises reaches
 * the caller.
 */
using BookingApp.ApplicationServices.Contracts;
using BookingApp.Common.Entities.Dtos;
using BookingApp.Common.Entities.ReqModels.Users;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Entities.ResModel.Address;
using BookingApp.Common.Entities.ResModel.AuthModels;
using BookingApp.Common.Entities.ResModel.users;
using BookingApp.Common.Models.ReqModels.Users;
using BookingApp.Common.Models.ResModels.users;
using BookingApp.Repositories.Contracts;

namespace BookingApp.ApplicationServices.Services
{
    public class UserService : IUserService
    {
        /// <summary>
        /// Set only by the constructor and used by every method; nothing here checks it for null,
        /// so a missing repository shows up on the first call.
        /// </summary>
        private IUserRepository _userRepository;
        public UserService(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        /// <summary>
        /// Argument order matches the repository call exactly; the three string parameters can be
        /// swapped without a compile error.
        /// </summary>
        public Task<BaseResponseModel> AddGallery(string filePath, string caption, string filetype, int user_id)
        {
           return _userRepository.AddGallery(filePath, caption, filetype, user_id);
        }

        /// <summary>
        /// Passes the gallery entry id and the acting user id through in the same order.
        /// </summary>
        public Task<BaseResponseModel> delMchGallery(int Id, int user_id)
        {
            return _userRepository.delMchGallery(Id, user_id);
        }

        public Task<GetMerchantGalleryResModel> getMchGallery(int user_id)
        {
            return _userRepository.getMchGallery(user_id);
        }

        public Task<BaseResponseModel> createAddress(AddressViewModel req, int user_id)
        {
            return _userRepository.createAddress(req, user_id);
        }

        public Task<BaseResponseModel> updateAddress(AddressViewModel req, int user_id)
        {
            return _userRepository.updateAddress(req,user_id);
        }

        public Task<BaseResponseModel> delAddress(int AddressId, int user_id)
        {
            return _userRepository.delAddress(AddressId, user_id);
        }

        public Task<GetAddressResModel> getAddress(int user_id)
        {
            // The repository method is named getAddressResModel, not getAddress, so a rename on
            // either side must keep this mapping.
            return _userRepository.getAddressResModel(user_id);
        }

        public Task<BaseResponseModel> SaveLogo(string docPath, int user_id)
        {
            return _userRepository.SaveLogo(docPath, user_id);
        }

        public Task<BaseResponseModel> changePassword(ChangePasswordReqModel req, int user_id)
        {
            return _userRepository.changePassword(req, user_id);
        }

        /// <summary>
        /// Profile updates come back as a login result model, the same type login returns.
        /// </summary>
        public Task<LoginResModel> UpdateProfile(UpdateProfileReqModel req, int user_id)
        {
            return _userRepository.UpdateProfile(req, user_id);
        }

        public Task<BaseResponseModel> register(AuthenticationReqModel req)
        {
            return _userRepository.register(req);
        }
        /// <summary>
        /// The repository task is returned directly, so no async state machine is added here. An
        /// exception thrown before the repository hands back its task escapes synchronously rather
        /// than inside a faulted task.
        /// </summary>
        public Task<LoginResModel> login(AuthenticationReqModel req)
        {
            return _userRepository.login(req);
        }
        public Task<GetUserResModel> getUsers(GetUserReqModel req)
        {
            return _userRepository.getUsers(req);
        }

        public Task<GetUserResModel> getUsersByCreatedId(GetUserReqModel req)
        {
            return _userRepository.getUsersByCreatedId(req);
        }

        public Task<BaseResponseModel> UpdateUserActiveStatus(UpdateUserStatusReqModel req)
        {
            return _userRepository.UpdateUserActiveStatus(req);
        }

        public Task<BaseResponseModel> DeleteUser(int user_id)
        {
            return _userRepository.DeleteUser(user_id);
        }

        public Task<GetUserResModel> getUserById(int user_id)
        {
            return _userRepository.getUserById(user_id);
        }

        public Task<BaseResponseModel> createUser(CreateUserReqModel req)
        {
            return _userRepository.createUser(req);
        }

        public Task<GetUserResModel> getMerchantsByFranchiseId(GetUserReqModel req)
        {
            return _userRepository.getMerchantsByFranchiseId(req);
        }
    }
}
