using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Room;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ReqModels.RoomUpdate;
using BookingApp.Common.Models.ResModels.Room;
using BookingApp.Common.Models.ResModels.users;

namespace BookingApp.Data.Contracts
{
    /// <summary>
    /// Room persistence. Every write returns a BaseResponseModel, and reads return their own result
    /// models.
    /// </summary>
    public interface IRoomRepository
    {
        Task<BaseResponseModel> createRoom(CreateRoomBasicReqModel req);
        Task<BaseResponseModel> updateRoomStatus(int roomId, bool status, bool isActived);
        Task<BaseResponseModel> updateFacilityAdditionalCharges(UpdateFacChargesReqModel req);
        Task<BaseResponseModel> updateRoomBedAndBath(RoomBedViewModel req);
        /// <summary>
        /// Links the room to an existing address by its id; the address data itself is not passed
        /// here.
        /// </summary>
        Task<BaseResponseModel> updateRoomAddress(int roomId, int addressId, int updatedby);
        Task<BaseResponseModel> updateRoomBasicInfo(RoomBasicInfoUpdateReqModel req);
        Task<BaseResponseModel> updateRoomCapacity(RoomCapacityViewModel req);
        Task<BaseResponseModel> updateRoomPolicy(RoomPolicyUpdateReqModel req);
        Task<BaseResponseModel> AddRoomRemaingFacilitiesByCat(AddRemainingRoomFacByCat req);
        Task<BaseResponseModel> AddRoomGallery(string filePath, string caption, string filetype, int room_id);
        /// <summary>
        /// Room deletes take the acting user's id, while the vehicle and trip deletes take only the
        /// row id.
        /// </summary>
        Task<BaseResponseModel> delRoomGallery(int Id, int user_id);
        Task<GetRoomFacilitiesResModel> getRoomFacilities(int roomId);
        Task<GetRoomRemainingFacilitiesResModel> getRoomRemainingFacilitiesByCat(int roomId, int catId);
        Task<GetMerchantGalleryResModel> getRoomGallery(int room_id);
        /// <summary>
        /// The owner list and the franchise-verification list share the request model
        /// GetRoomsReqModel.
        /// </summary>
        Task<GetRoomResModel> getRoomByOwner(GetRoomsReqModel req);
        Task<GetRoomDetailResModel> getRoomByRoomId(int roomId);
        Task<BaseResponseModel> delFacility(int facilityId);
        Task<BaseResponseModel> createRoomNearbyPlace(RoomNearbyPlaceViewModel req);
        Task<GetRoomNearbyPlacesResModel> getRoomNearbyPlaces(int roomId);
        Task<BaseResponseModel> delRoomNearbyPlace(int nearbyId);
        Task<BaseResponseModel> delRoom(int roomId, int user_id);
        Task<GetRoomResModel> getRoomForFranchiseVerfication(GetRoomsReqModel req);
    }
}
