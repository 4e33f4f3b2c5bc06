/*
 * Answers a room detail query with the status fields and a list of full room details.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Room;

namespace BookingApp.Common.Models.ResModels.Room
{
    public class GetRoomDetailResModel : BaseResponseModel
    {
        public List<RoomDetailViewModel> data { get; set; } = new List<RoomDetailViewModel>();
    }
}
