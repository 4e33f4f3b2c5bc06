/*
 * One link between a vehicle and a city, with the city's name.
 */
namespace BookingApp.Common.Models.ReqModels.Vehicle
{
    public class VehicleCityDataModel
    {
        public int Id { get; set; }
        public int VehicleId { get; set; }
        public int CityId { get; set; }
        public string? CityName { get; set; }
    }
}
