/*
 * Answers a room type lookup with the status fields and a list of room types.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Utils;

namespace BookingApp.Common.Models.ResModels.Utils
{
    public class GetRoomTypesResModel : BaseResponseModel
    {
        public List<RoomTypeViewModel> data { get; set; } = new List<RoomTypeViewModel>();
    }
}
