/*
 * Answers a paged trip list with the page number, the page size, a totalCount and the trips of one
 * page.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Trip;

namespace BookingApp.Common.Models.ResModels.Trip
{
    public class GetTripsResModel : BaseResponseModel
    {
        public int pageNo { get; set; }
        public int pageSize { get; set; }
        public int totalCount { get; set; }
        public List<TripDataModel> data { get; set; } = new List<TripDataModel>();
    }
}
