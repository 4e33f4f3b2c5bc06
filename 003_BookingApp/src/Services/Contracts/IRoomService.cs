using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Room;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ReqModels.RoomUpdate;
using BookingApp.Common.Models.ResModels.Room;
using BookingApp.Common.Models.ResModels.users;


namespace BookingApp.Services.Contracts
{
    /// <summary>
    /// Room listing contract; ids are all plain ints, so argument order is the only guard.
    /// </summary>
    public interface IRoomService
    {
       Task<BaseResponseModel> createRoom(CreateRoomBasicReqModel req);
       /// <summary>
       /// Two independent flags, status and isActived, set together in one call.
       /// </summary>
       Task<BaseResponseModel> updateRoomStatus(int roomId, bool status,bool isActived);
       Task<BaseResponseModel> updateFacilityAdditionalCharges(UpdateFacChargesReqModel req);
       Task<BaseResponseModel> updateRoomBedAndBath(RoomBedViewModel req);
       /// <summary>
       /// Room id, address id, then the id of the updating user, in that order.
       /// </summary>
       Task<BaseResponseModel> updateRoomAddress(int roomId, int addressId, int updatedby);
       Task<BaseResponseModel> updateRoomBasicInfo(RoomBasicInfoUpdateReqModel req);

       Task<BaseResponseModel> updateRoomCapacity(RoomCapacityViewModel req);
       Task<BaseResponseModel> updateRoomPolicy(RoomPolicyUpdateReqModel req);

        Task<BaseResponseModel>AddRoomRemaingFacilitiesByCat(AddRemainingRoomFacByCat req);

        Task<BaseResponseModel> AddRoomGallery(string filePath, string caption, string filetype, int room_id);
        /// <summary>
        /// Takes a gallery item id and a user id, not a room id.
        /// </summary>
        Task<BaseResponseModel> delRoomGallery(int Id, int user_id);
        Task<GetRoomFacilitiesResModel> getRoomFacilities(int roomId);

        Task<GetRoomRemainingFacilitiesResModel> getRoomRemainingFacilitiesByCat(int roomId, int catId);
       
        Task<GetMerchantGalleryResModel> getRoomGallery(int room_id);

        Task<GetRoomResModel> getRoomByOwner(GetRoomsReqModel req);
        Task<GetRoomDetailResModel> getRoomByRoomId(int roomId);
        Task<BaseResponseModel> delFacility(int facilityId);

        Task<BaseResponseModel> createRoomNearbyPlace(RoomNearbyPlaceViewModel req);
        /// <summary>
        /// Keyed by a user id despite returning a room's nearby places.
        /// </summary>
        Task<GetRoomNearbyPlacesResModel> getRoomNearbyPlaces(int userId);
        Task<BaseResponseModel> delRoomNearbyPlace(int nearbyId);
        Task<BaseResponseModel> delRoom(int roomId);
        

        Task<GetRoomResModel> getRoomForFranchiseVerfication(GetRoomsReqModel req);
    }
}
