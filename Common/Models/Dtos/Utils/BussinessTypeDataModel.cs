/*
 * One business type lookup row with an id, a name, details text and an active flag.
 */
namespace BookingApp.Common.Models.Dtos.Utils
{
    public class BussinessTypeDataModel
    {
        public int BusinessTypeId { get; set; }
        public string? BusinessType { get; set; }
        public string? BusinessDetails { get; set; }
        public bool IsActive { get; set; }
    }
}
