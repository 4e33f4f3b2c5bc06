/*
 * Carries the basic fields of one room to change: type, description, size and nightly price.
 */
namespace BookingApp.Common.Models.ReqModels.RoomUpdate
{
    public class RoomBasicInfoUpdateReqModel
    {
        public int RoomId { get; set; }
        public string? RoomType { get; set; }
        public string? RoomDescription { get; set; }
        public int RoomSize { get; set; }
        public decimal PricePerNight { get; set; }
    }
}
