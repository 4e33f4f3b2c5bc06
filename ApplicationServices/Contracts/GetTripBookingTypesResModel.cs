/*
 * Answers a trip booking types query with the common status fields and a list of lookup rows.
 */
using BookingApp.Common.Entities.ResModel;

namespace BookingApp.ApplicationServices.Contracts
{
    public class GetTripBookingTypesResModel : BaseResponseModel
    {
        public List<TripLookupDataModel> data { get; set; } = new List<TripLookupDataModel>();
    }
}
