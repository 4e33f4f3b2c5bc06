/*
 * One province row with its name and the id of its country.
 */
namespace BookingApp.Common.Entities.Dtos.Utils
{
    public class ProvinceViewModel
    {
        public int ProvinceId { get; set; }
        public string? Name { get; set; }
        public int CountryId { get; set; }
    }
}
