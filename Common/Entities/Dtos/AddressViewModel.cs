/*
 * Holds one address of a user: an id and a name for each level of place, from country down to
 * city, plus zip, landmark, coordinates, title, text and timestamps. Because each level pairs an
 * id with a name, an address can be shown without further lookups.
 */
namespace BookingApp.Common.Entities.Dtos
{
    public class AddressViewModel
    {
        public int AddressId { get; set; }
        public int UserId { get; set; }
        public int CountryId { get; set; }
        public string? CountryName { get; set; }
        public int ProviceId { get; set; }
        public string? ProvinceName { get; set; }
        public int DivId { get; set; }
        public string? DivName { get; set; }
        public int CityId { get; set; }
        public string? CityName { get; set; }
        public string? ZipCode { get; set; }
        public string? NearestLandmark { get; set; }
        /// <summary>
        /// Lat and Lng are nullable, so an address can exist without coordinates.
        /// </summary>
        public decimal? Lat { get; set; }
        public decimal? Lng { get; set; }
        public string? AddressTitle { get; set; }
        public string? AdressDetail { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime ModifiedAt { get; set; }
    }
}
