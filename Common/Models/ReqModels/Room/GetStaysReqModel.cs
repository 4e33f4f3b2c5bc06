using BookingApp.Common.Entities.ResModel;

namespace BookingApp.Common.Models.ReqModels.Room
{
    /// <summary>
    /// Stay search: paging plus an optional city and an optional word matched on room type and
    /// description.
    /// </summary>
    public class GetStaysReqModel : PageBaseReqModel
    {
        public int? cityId { get; set; }
        public string? search { get; set; }
    }
}
