namespace BookingWebApp.Common.Entities.ReqModels.Trip
{
    /// <summary>
    /// One trip: create and update take its plain fields (TripId names the trip to update).
    /// </summary>
    public class CreateTripReqModel
    {
        public int TripId { get; set; }
        public string? Title { get; set; }
        public string? Description { get; set; }
        public int CategoryId { get; set; }
        public int BookingTypeId { get; set; }
        public int CityId { get; set; }
        public int NoOfDays { get; set; }
        public decimal PricePerPerson { get; set; }
        public int OwnerId { get; set; }
        public int Franchise { get; set; }
        public int CreatedBy { get; set; }
    }
}
