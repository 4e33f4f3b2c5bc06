using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ResModels.Room;
using BookingApp.Common.Models;
using BookingApp.Data.Contracts;
using BookingApp.Logging;
using System.Threading.Tasks;
using static BookingApp.Common.Entities.StringEnum;
using BookingApp.Common.Models.Dtos.Room;
using BookingApp.Common.Models.ReqModels.RoomUpdate;
using BookingApp.Common.Models.ResModels.users;
using static System.Net.Mime.MediaTypeNames;

namespace BookingApp.Services.Contracts
{
    /// <summary>
    /// Owner operations on rooms, from creation through facilities, nearby places, gallery and
    /// status.
    /// </summary>
    public interface IRoomService
    {
        Task<BaseResponseModel> createRoom(CreateRoomBasicReqModel req);
        #region GetRoom
        Task<GetRoomResModel> getRoomByOwner(GetRoomsReqModel req);
        /// <summary>
        /// Takes the same request model as the owner listing, but serves the franchise verification
        /// review.
        /// </summary>
        Task<GetRoomResModel> getRoomForFranchiseVerfication(GetRoomsReqModel req);
        Task<GetRoomDetailResModel> getRoomByRoomId(int roomId);
        Task<GetRoomFacilitiesResModel> getRoomFacilities(int roomId);
        /// <summary>
        /// Remaining facilities are scoped to one room and one facility category, so both ids are
        /// needed.
        /// </summary>
        Task<GetRoomRemainingFacilitiesResModel> getRoomRemainingFacilitiesByCat(int roomId, int catId);
        Task<BaseResponseModel> AddRoomRemaingFacilitiesByCat(AddRemainingRoomFacByCat req);
        #endregion

        /// <summary>
        /// Links an existing address to the room by id; the updater id is passed separately from
        /// the room.
        /// </summary>
        Task<BaseResponseModel> updateRoomAddress(int roomId, int addressId, int updatedby);
        Task<BaseResponseModel> updateFacilityAdditionalCharges(UpdateFacChargesReqModel req);
        Task<BaseResponseModel> delFacility(int facilityId);
        Task<BaseResponseModel> delRoom(int roomId);
        Task<BaseResponseModel> createRoomNearbyPlace(RoomNearbyPlaceViewModel req);
        Task<GetRoomNearbyPlacesResModel> getRoomNearbyPlaces(int roomId);
        Task<BaseResponseModel> delRoomNearbyPlace(int nearbyId);
        Task<BaseResponseModel> updateRoomBasicInfo(RoomBasicInfoUpdateReqModel req);
        Task<BaseResponseModel> updateRoomCapacity(RoomCapacityViewModel req);
        Task<BaseResponseModel> updateRoomBedAndBath(RoomBedViewModel req);
        Task<BaseResponseModel> updateRoomPolicy(RoomPolicyUpdateReqModel req);
        /// <summary>
        /// Status and activation are separate flags, so both must be supplied on every call.
        /// </summary>
        Task<BaseResponseModel> updateRoomStatus(int roomId, bool status, bool isActived);
        /// <summary>
        /// The file is passed as a path plus caption and type, so storing the upload happens before
        /// this call.
        /// </summary>
        Task<BaseResponseModel> AddRoomGallery(string filePath, string caption, string filetype, int room_id);
        /// <summary>
        /// Unlike the room-scoped gallery read, deletion takes the gallery entry id and the acting
        /// user id.
        /// </summary>
        Task<BaseResponseModel> delRoomGallery(int Id, int user_id);
        Task<GetMerchantGalleryResModel> getRoomGallery(int room_id);
    }
}
