namespace BookingApp.Common.Models.ReqModels.Room
{
    /// <summary>
    /// ownedBy is the owner's id for owner lists and the franchise's id for the verification list.
    /// </summary>
    public class GetRoomsReqModel
    {
        public int ownedBy { get; set; }
    }
}
