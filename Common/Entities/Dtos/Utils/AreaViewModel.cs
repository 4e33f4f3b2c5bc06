/*
 * One row with a DivId, a name and the id of its province.
 */
namespace BookingApp.Common.Entities.Dtos.Utils
{
    public class AreaViewModel
    {
        public int DivId { get; set; }
        public string? Name { get; set; }
        public int ProvinceId { get; set; }
    }
}
