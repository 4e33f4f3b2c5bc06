/*
 * Answers a featured stays query with full room details rather than only the basic room rows.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Room;

namespace BookingApp.Common.Models.ResModels.stays
{
    public class GetFeaturedStaysResModel : BaseResponseModel
    {
        public List<RoomDetailViewModel> data { get; set; } = new List<RoomDetailViewModel>();
    }
}
