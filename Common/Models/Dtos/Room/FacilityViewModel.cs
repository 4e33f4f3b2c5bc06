/*
 * One facility with its name and icon, and whether it carries additional charges.
 */
namespace BookingApp.Common.Models.Dtos.Room
{
    public class FacilityViewModel
    {
        public int FacilityId { get; set; }
        public string? Facility { get; set; }
        public string? Icon { get; set; }
        public bool AdditionalCharges { get; set; }
    }
}
