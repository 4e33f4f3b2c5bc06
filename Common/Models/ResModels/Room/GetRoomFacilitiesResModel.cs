/*
 * Answers a room facilities query with facilities grouped by category rather than in a flat list.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Room;

namespace BookingApp.Common.Models.ResModels.Room
{
    public class GetRoomFacilitiesResModel : BaseResponseModel
    {
        public List<CategoryWithFacilitiesViewModel> data { get; set; } = new List<CategoryWithFacilitiesViewModel>();
    }
}
