/*
 * Carries a vehicle id, a CatId and a list of facility ids, which is empty by default.
 */
namespace BookingApp.Common.Models.ReqModels.Vehicle
{
    public class AddRemainingVehicleFacByCat
    {
        public int VehicleId { get; set; }
        public int CatId { get; set; }
        public List<int> Facilities { get; set; } = new List<int>();
    }
}
