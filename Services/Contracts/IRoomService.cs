using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Room;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ReqModels.RoomUpdate;
using BookingApp.Common.Models.ResModels.Room;
using BookingApp.Common.Models.ResModels.users;
using static System.Net.Mime.MediaTypeNames;

namespace BookingApp.Services.Contracts
{
    /// <summary>
    /// Room listing contract; ids are all plain ints, so argument order is the only guard.
    /// Owner operations on rooms, from creation through facilities, nearby places, gallery and
    /// status.
    /// </summary>
    public interface IRoomService
    {
       Task<BaseResponseModel> createRoom(CreateRoomBasicReqModel req);
       /// <summary>
       /// Two independent flags, status and isActived, set together in one call.
       /// Status and activation are separate flags, so both must be supplied on every call.
       /// </summary>
       Task<BaseResponseModel> updateRoomStatus(int roomId, bool status,bool isActived);
       Task<BaseResponseModel> updateFacilityAdditionalCharges(UpdateFacChargesReqModel req);
       Task<BaseResponseModel> updateRoomBedAndBath(RoomBedViewModel req);
       /// <summary>
       /// Room id, address id, then the id of the updating user, in that order.
       /// Links an existing address to the room by id; the updater id is passed separately from
       /// the room.
       /// </summary>
       Task<BaseResponseModel> updateRoomAddress(int roomId, int addressId, int updatedby);
       Task<BaseResponseModel> updateRoomBasicInfo(RoomBasicInfoUpdateReqModel req);

       Task<BaseResponseModel> updateRoomCapacity(RoomCapacityViewModel req);
       Task<BaseResponseModel> updateRoomPolicy(RoomPolicyUpdateReqModel req);

        Task<BaseResponseModel>AddRoomRemaingFacilitiesByCat(AddRemainingRoomFacByCat req);

        /// <summary>
        /// The file is passed as a path plus caption and type, so storing the upload happens before
        /// this call.
        /// </summary>
        Task<BaseResponseModel> AddRoomGallery(string filePath, string caption, string filetype, int room_id);
        /// <summary>
        /// Takes a gallery item id and a user id, not a room id.
        /// Unlike the room-scoped gallery read, deletion takes the gallery entry id and the acting
        /// user id.
        /// </summary>
        Task<BaseResponseModel> delRoomGallery(int Id, int user_id);
        Task<GetRoomFacilitiesResModel> getRoomFacilities(int roomId);

        /// <summary>
        /// Remaining facilities are scoped to one room and one facility category, so both ids are
        /// needed.
        /// </summary>
        Task<GetRoomRemainingFacilitiesResModel> getRoomRemainingFacilitiesByCat(int roomId, int catId);
       
        Task<GetMerchantGalleryResModel> getRoomGallery(int room_id);

        #region GetRoom
        Task<GetRoomResModel> getRoomByOwner(GetRoomsReqModel req);
        Task<GetRoomDetailResModel> getRoomByRoomId(int roomId);
        #endregion
        Task<BaseResponseModel> delFacility(int facilityId);

        Task<BaseResponseModel> createRoomNearbyPlace(RoomNearbyPlaceViewModel req);
        Task<GetRoomNearbyPlacesResModel> getRoomNearbyPlaces(int roomId);
        Task<BaseResponseModel> delRoomNearbyPlace(int nearbyId);
        Task<BaseResponseModel> delRoom(int roomId, int user_id);
        

        /// <summary>
        /// Takes the same request model as the owner listing, but serves the franchise verification
        /// review.
        /// </summary>
        Task<GetRoomResModel> getRoomForFranchiseVerfication(GetRoomsReqModel req);
    }
}
