/*
 * Answers a paged vehicle list with the page number, the page size, a totalCount and the vehicles
 * of one page.
 */
using BookingApp.Common.Entities.ResModel;

namespace BookingApp.Common.Models.ResModels.Vehicle
{
    public class GetVehiclesResModel : BaseResponseModel
    {
        public int pageNo { get; set; }
        public int pageSize { get; set; }
        public int totalCount { get; set; }
        public List<VehicleDataModel> data { get; set; } = new List<VehicleDataModel>();
    }
}
