/*
 * One city with its name, its division id and an integer NoOfMerchants figure.
 */
namespace BookingApp.Common.Entities.Dtos.Utils
{
    public class CityViewModel
    {
        public int CityId { get; set; }
        public string? CityName { get; set; }
        public int DivisionId { get; set; }
        public int NoOfMerchants { get; set; }
    }
}
