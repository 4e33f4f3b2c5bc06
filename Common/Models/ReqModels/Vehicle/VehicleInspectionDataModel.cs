/*
 * One inspection of a vehicle, keyed by Id, with its date, a title and remarks.
 */
namespace BookingApp.Common.Models.ReqModels.Vehicle
{
    public class VehicleInspectionDataModel
    {
        public int Id { get; set; }
        public int VehicleId { get; set; }
        public DateTime InspectionDate { get; set; }
        public string? Title { get; set; }
        public string? Remarks { get; set; }
    }
}
