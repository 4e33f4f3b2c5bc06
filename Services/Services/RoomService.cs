/*
 * Implements owner-facing room operations by forwarding each call unchanged to the injected room
 * repository and returning its task without awaiting. Room data is handled in separate calls:
 * create, then updates for basic info, address, bed and bath, capacity, policy, status and
 * facility charges. Add and delete calls cover facilities, nearby places and gallery entries, and
 * reads go by owner, by room id or for franchise verification.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Room;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ReqModels.RoomUpdate;
using BookingApp.Common.Models.ResModels.Room;
using BookingApp.Common.Models.ResModels.users;
using BookingApp.Data.Contracts;
using BookingApp.Services.Contracts;

namespace BookingApp.Services.Services
{
    public class RoomService : IRoomService
    {
        /// <summary>
        /// Set only in the constructor and used by every method; the class keeps no other state, so
        /// calls need no particular order here.
        /// </summary>
        private IRoomRepository _roomRepository;

        public RoomService(IRoomRepository roomRepository)
        {
            _roomRepository = roomRepository;
        }

        /// <summary>
        /// File path, caption and file type are strings in a fixed order ahead of the room id, so
        /// swapped strings compile.
        /// </summary>
        public Task<BaseResponseModel> AddRoomGallery(string filePath, string caption, string filetype, int room_id)
        {
            return _roomRepository.AddRoomGallery(filePath, caption, filetype, room_id);
        }

        /// <summary>
        /// Pairs with getRoomRemainingFacilitiesByCat below, which reads by room and category id;
        /// both forward to repository methods of the same name.
        /// </summary>
        public Task<BaseResponseModel> AddRoomRemaingFacilitiesByCat(AddRemainingRoomFacByCat req)
        {
            return _roomRepository.AddRoomRemaingFacilitiesByCat(req);
        }

        public Task<BaseResponseModel> createRoom(CreateRoomBasicReqModel req)
        {
            return _roomRepository.createRoom(req);
        }

        public Task<BaseResponseModel> createRoomNearbyPlace(RoomNearbyPlaceViewModel req)
        {
            return _roomRepository.createRoomNearbyPlace(req);
        }

        /// <summary>
        /// Takes a facility id rather than a room id.
        /// </summary>
        public Task<BaseResponseModel> delFacility(int facilityId)
        {
            return _roomRepository.delFacility(facilityId);
        }

        /// <summary>
        /// Room id comes first and the acting user id second; both are ints, so reversing them
        /// compiles.
        /// </summary>
        public Task<BaseResponseModel> delRoom(int roomId, int user_id)
        {
            return _roomRepository.delRoom(roomId, user_id);
        }

        /// <summary>
        /// The first id is the gallery entry, not the room, although the room-scoped read uses the
        /// room id.
        /// </summary>
        public Task<BaseResponseModel> delRoomGallery(int Id, int user_id)
        {
            return _roomRepository.delRoomGallery(Id, user_id);
        }

        public Task<BaseResponseModel> delRoomNearbyPlace(int nearbyId)
        {
            return _roomRepository.delRoomNearbyPlace(nearbyId);
        }

        public Task<GetRoomResModel> getRoomByOwner(GetRoomsReqModel req)
        {
            return _roomRepository.getRoomByOwner(req);
        }

        public Task<GetRoomDetailResModel> getRoomByRoomId(int roomId)
        {
            return _roomRepository.getRoomByRoomId(roomId);
        }

        public Task<GetRoomFacilitiesResModel> getRoomFacilities(int roomId)
        {
            return _roomRepository.getRoomFacilities(roomId);
        }

        /// <summary>
        /// The name Verfication is used verbatim by the interface and the repository, so a rename
        /// must change all three.
        /// </summary>
        public Task<GetRoomResModel> getRoomForFranchiseVerfication(GetRoomsReqModel req)
        {
            return _roomRepository.getRoomForFranchiseVerfication(req);
        }

        public Task<GetMerchantGalleryResModel> getRoomGallery(int room_id)
        {
            return _roomRepository.getRoomGallery(room_id);
        }

        public Task<GetRoomNearbyPlacesResModel> getRoomNearbyPlaces(int roomId)
        {
            return _roomRepository.getRoomNearbyPlaces(roomId);
        }

        /// <summary>
        /// Room id first, then category id; both are ints, so the compiler does not check their
        /// order.
        /// </summary>
        public Task<GetRoomRemainingFacilitiesResModel> getRoomRemainingFacilitiesByCat(int roomId, int catId)
        {
            return _roomRepository.getRoomRemainingFacilitiesByCat(roomId, catId);
        }

        public Task<BaseResponseModel> updateFacilityAdditionalCharges(UpdateFacChargesReqModel req)
        {
            return _roomRepository.updateFacilityAdditionalCharges(req);
        }

        /// <summary>
        /// The three ints go through in the same order: room, address, updating user.
        /// </summary>
        public Task<BaseResponseModel> updateRoomAddress(int roomId, int addressId, int updatedby)
        {
            return _roomRepository.updateRoomAddress(roomId, addressId, updatedby);
        }

        public Task<BaseResponseModel> updateRoomBasicInfo(RoomBasicInfoUpdateReqModel req)
        {
            return _roomRepository.updateRoomBasicInfo(req);
        }

        public Task<BaseResponseModel> updateRoomBedAndBath(RoomBedViewModel req)
        {
            return _roomRepository.updateRoomBedAndBath(req);
        }

        public Task<BaseResponseModel> updateRoomCapacity(RoomCapacityViewModel req)
        {
            return _roomRepository.updateRoomCapacity(req);
        }

        public Task<BaseResponseModel> updateRoomPolicy(RoomPolicyUpdateReqModel req)
        {
            return _roomRepository.updateRoomPolicy(req);
        }

        /// <summary>
        /// Both booleans are forwarded as given and in the same order, so swapping them at a call
        /// site compiles but sets the other flag.
        /// </summary>
        public Task<BaseResponseModel> updateRoomStatus(int roomId, bool status, bool isActived)
        {
            return _roomRepository.updateRoomStatus(roomId, status, isActived);
        }
    }
}
