/*
 * One country row: id, name, a Flag string and whether it is active.
 */
namespace BookingApp.Common.Entities.Dtos.Utils
{
    public class CountryViewModel
    {
        public int CountryId { get; set; }
        public string? Name { get; set; }
        public string? Flag { get; set; }
        public bool isActive { get; set; }
    }
}
