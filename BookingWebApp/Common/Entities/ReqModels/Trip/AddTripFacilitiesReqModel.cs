/*
 * Carries a trip id and a list of facility ids, which starts out empty.
 */
namespace BookingWebApp.Common.Entities.ReqModels.Trip
{
    public class AddTripFacilitiesReqModel
    {
        public int TripId { get; set; }
        public List<int> Facilities { get; set; } = new List<int>();
    }
}
