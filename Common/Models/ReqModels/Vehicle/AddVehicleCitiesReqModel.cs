/*
 * Carries a vehicle id and a list of city ids for it.
 */
namespace BookingApp.Common.Models.ReqModels.Vehicle
{
    public class AddVehicleCitiesReqModel
    {
        public int VehicleId { get; set; }
        public List<int> Cities { get; set; } = new List<int>();
    }
}
