namespace BookingApp.Data.Entities;

/// <summary>
/// One entry of an itinerary day: a time of day, a title and a description.
/// </summary>
public class TTripItineraryDayDetail
{
    public int Id { get; set; }

    public int DayId { get; set; }

    public string? Time { get; set; }

    public string? Title { get; set; }

    public string? Description { get; set; }

    public virtual TTripItineraryDay Day { get; set; } = null!;
}
