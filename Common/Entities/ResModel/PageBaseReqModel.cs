/*
 * Holds the paging fields that stay and trip searches inherit; both read 0 when a caller omits
 * them.
 */
namespace BookingApp.Common.Entities.ResModel
{
    public class PageBaseReqModel
    {
        public int pageNo { get; set; }
        public int pageSize { get; set; }
    }
}
