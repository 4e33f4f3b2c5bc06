namespace BookingApp.ApplicationServices.Contracts
{
    /// <summary>
    /// One row of a trip lookup: a booking type, a category or a facility.
    /// </summary>
    public class TripLookupDataModel
    {
        public int Id { get; set; }
        public string? Title { get; set; }
        public string? Icon { get; set; }
    }
}
