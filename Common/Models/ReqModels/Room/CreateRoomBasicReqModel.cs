/*
 * Groups a room's basic info, capacity and bed layout in one request; each part stays null unless
 * the body supplies it.
 */
using BookingApp.Common.Models.Dtos.Room;

namespace BookingApp.Common.Models.ReqModels.Room
{
    public class CreateRoomBasicReqModel
    {
        public RoomViewModel RoomBasicInfo { get; set; }
        public RoomCapacityViewModel RoomCapacity { get; set; }
        public RoomBedViewModel RoomBedDetails { get; set; }
    }
}
