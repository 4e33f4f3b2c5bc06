/*
 * Carries a room id, a CatId and a list of facility ids, which is empty by default.
 */
namespace BookingApp.Common.Models.ReqModels.Room
{
    public class AddRemainingRoomFacByCat
    {
        public int RoomId { get; set; }
        public int CatId { get; set; }
        public List<int> Facilities { get; set; } = new List<int>();
    }
}
