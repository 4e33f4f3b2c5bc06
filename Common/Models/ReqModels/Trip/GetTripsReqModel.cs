using BookingApp.Common.Entities.ResModel;

namespace BookingApp.Common.Models.ReqModels.Trip
{
    /// <summary>
    /// Trip search: paging plus an optional word on title and description, a category and a city.
    /// </summary>
    public class GetTripsReqModel : PageBaseReqModel
    {
        public string? search { get; set; }
        public int? categoryId { get; set; }
        public int? cityId { get; set; }
    }
}
