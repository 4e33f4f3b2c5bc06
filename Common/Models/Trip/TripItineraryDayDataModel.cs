/*
 * One day of a trip's itinerary, numbered by DayNo, with a title, a text and a nullable list of
 * timed detail entries.
 */
namespace BookingApp.Common.Models.Trip
{
    public class TripItineraryDayDataModel
    {
        public int Id { get; set; }
        public int TripId { get; set; }
        public int DayNo { get; set; }
        public string? Title { get; set; }
        public string? Description { get; set; }
        public List<TripItineraryDayDetailDataModel>? Details { get; set; }
    }
}
