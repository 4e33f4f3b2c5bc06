/*
 * One timed entry within an itinerary day, tied to that day by DayId; Time is free text.
 */
namespace BookingApp.Common.Models.Trip
{
    public class TripItineraryDayDetailDataModel
    {
        public int Id { get; set; }
        public int DayId { get; set; }
        public string? Time { get; set; }
        public string? Title { get; set; }
        public string? Description { get; set; }
    }
}
