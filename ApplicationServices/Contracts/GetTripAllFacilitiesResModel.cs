/*
 * Answers a trip facilities query with the common status fields and a list of lookup rows.
 */
using BookingApp.Common.Entities.ResModel;

namespace BookingApp.ApplicationServices.Contracts
{
    public class GetTripAllFacilitiesResModel : BaseResponseModel
    {
        public List<TripLookupDataModel> data { get; set; } = new List<TripLookupDataModel>();
    }
}
