/*
 * Answers a trip categories query with the common status fields and a list of lookup rows.
 */
using BookingApp.Common.Entities.ResModel;

namespace BookingApp.ApplicationServices.Contracts
{
    public class GetTripCategoriesResModel : BaseResponseModel
    {
        public List<TripLookupDataModel> data { get; set; } = new List<TripLookupDataModel>();
    }
}
