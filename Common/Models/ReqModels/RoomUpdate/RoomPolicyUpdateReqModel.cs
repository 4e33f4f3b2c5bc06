/*
 * Carries a room's policy fields: check-in and check-out text, the cancellation, age and document
 * rules, and the pets, party and smoking flags. The three flags fall to false when a caller omits
 * them.
 */
namespace BookingApp.Common.Models.ReqModels.RoomUpdate
{
    public class RoomPolicyUpdateReqModel
    {
        public int RoomId { get; set; }
        public string? CheckIn { get; set; }
        public string? CheckOut { get; set; }
        public string? CancelPolicy { get; set; }
        public string? AgeRestriction { get; set; }
        public string? RequiredDoc { get; set; }
        public bool PetsAllowed { get; set; }
        public bool PartyAllowed { get; set; }
        public bool SmokingAllowed { get; set; }
    }
}
