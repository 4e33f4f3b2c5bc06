using System.Collections.Generic;

namespace BookingApp.Data.Entities;

/// <summary>
/// One day of a trip's itinerary; its details are deleted with it.
/// </summary>
public class TTripItineraryDay
{
    public int Id { get; set; }

    public int TripId { get; set; }

    public int DayNo { get; set; }

    public string? Title { get; set; }

    public string? Description { get; set; }

    public virtual TTrip Trip { get; set; } = null!;

    public virtual ICollection<TTripItineraryDayDetail> TTripItineraryDayDetails { get; set; } = new List<TTripItineraryDayDetail>();
}
