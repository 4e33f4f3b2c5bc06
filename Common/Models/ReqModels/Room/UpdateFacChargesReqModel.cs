/*
 * Names a facility and gives the AdditionalCharges value to set on it.
 */
namespace BookingApp.Common.Models.ReqModels.Room
{
    public class UpdateFacChargesReqModel
    {
        public int FacilityId { get; set; }
        public bool AdditionalCharges { get; set; }
    }
}
