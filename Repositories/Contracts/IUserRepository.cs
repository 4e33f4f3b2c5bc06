using BookingApp.Common.Entities.Dtos;
using BookingApp.Common.Entities.ReqModels.Users;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Entities.ResModel.Address;
using BookingApp.Common.Entities.ResModel.AuthModels;
using BookingApp.Common.Entities.ResModel.users;
using BookingApp.Common.Models.ReqModels.Users;
using BookingApp.Common.Models.ResModels.users;

namespace BookingApp.Repositories.Contracts
{
    public interface IUserRepository
    {
        Task<BaseResponseModel> AddGallery(string filePath, string caption, string filetype, int user_id);
        Task<BaseResponseModel> delMchGallery(int Id, int user_id);
        Task<GetMerchantGalleryResModel> getMchGallery(int user_id);

        Task<BaseResponseModel> createAddress(AddressViewModel req, int user_id);
        Task<BaseResponseModel> updateAddress(AddressViewModel req, int user_id);
        Task<BaseResponseModel> delAddress(int AddressId, int user_id);
        Task<GetAddressResModel> getAddressResModel(int user_id);

        Task<BaseResponseModel> SaveLogo(string docPath, int user_id);
        Task<BaseResponseModel> changePassword(ChangePasswordReqModel req, int user_id);
        Task<LoginResModel> UpdateProfile(UpdateProfileReqModel req, int user_id);

        Task<BaseResponseModel> register(AuthenticationReqModel req);
        Task<LoginResModel> login(AuthenticationReqModel req);

        Task<GetUserResModel> getUsers(GetUserReqModel req);
        Task<GetUserResModel> getUsersByCreatedId(GetUserReqModel req);
        Task<GetUserResModel> getMerchantsByFranchiseId(GetUserReqModel req);
        Task<BaseResponseModel> UpdateUserActiveStatus(UpdateUserStatusReqModel req);
        Task<BaseResponseModel> DeleteUser(int user_id);
        Task<BaseResponseModel> createUser(CreateUserReqModel req);
        Task<GetUserResModel> getUserById(int user_id);
    }
}
