/*
 * Answers a query for places near a room with the status fields and a list of places.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Room;

namespace BookingApp.Common.Models.ResModels.Room
{
    public class GetRoomNearbyPlacesResModel : BaseResponseModel
    {
        public List<RoomNearbyPlaceViewModel> data { get; set; } = new List<RoomNearbyPlaceViewModel>();
    }
}
