namespace BookingApp.Common.Entities.ResModel
{
    /// <summary>
    /// Common answer of every call: Status tells success, Message the reason, ExtraMessage an id or
    /// path.
    /// </summary>
    public class BaseResponseModel
    {
        public bool Status { get; set; }
        public string? Message { get; set; }
        public string? ExtraMessage { get; set; }
    }
}
