/*
 * Answers a facilities query with the status fields and a flat list of facilities.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Room;

namespace BookingApp.Common.Models
{
    public class GetFacilitiesByCategoryResModel : BaseResponseModel
    {
        public List<FacilityViewModel> data { get; set; } = new List<FacilityViewModel>();
    }
}
