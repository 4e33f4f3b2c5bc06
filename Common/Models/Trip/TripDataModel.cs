/*
 * Extends the trip create request with the display names, status flags, timestamps and nested
 * lists that list and detail answers fill. Because it inherits CreateTripReqModel, every field a
 * create request sends is present here too.
 */
using BookingApp.ApplicationServices.Contracts;
using BookingApp.Common.Models.Dtos.Utils;
using BookingWebApp.Common.Entities.ReqModels.Trip;

namespace BookingApp.Common.Models.Trip
{
    /// <summary>
    /// A trip as the lists and the detail answer it, with its names, days, facilities and gallery.
    /// </summary>
    public class TripDataModel : CreateTripReqModel
    {
        public string? CategoryName { get; set; }
        public string? BookingTypeName { get; set; }
        public string? CityName { get; set; }
        public string? OwnerName { get; set; }
        public string? CreatedByName { get; set; }
        public bool IsActive { get; set; }
        public bool IsVerified { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime ModifiedAt { get; set; }
        /// <summary>
        /// Days, Facilities and Gallery have no initializer, so they start as null rather than
        /// empty, and readers must check them before iterating.
        /// </summary>
        public List<TripItineraryDayDataModel>? Days { get; set; }
        public List<TripLookupDataModel>? Facilities { get; set; }
        public List<FileViewModel>? Gallery { get; set; }
    }
}
