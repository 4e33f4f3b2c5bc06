/*
 * Answers a room list query with the status fields and the basic room rows.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Room;

namespace BookingApp.Common.Models.ResModels.Room
{
    public class GetRoomResModel : BaseResponseModel
    {
        public List<RoomViewModel> data { get; set; } = new List<RoomViewModel>();
    }
}
