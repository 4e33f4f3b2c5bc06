/*
 * Describes one room listing: type and description, size, check-in and check-out text, policies
 * and house rules, status flags, timestamps, and the creator, franchise and owner with their
 * names. It also carries the nightly price and a list of the owner's addresses.
 */
using BookingApp.Common.Entities.Dtos;

namespace BookingApp.Common.Models.Dtos.Room
{
    public class RoomViewModel
    {
        public int RoomId { get; set; }
        public string? RoomType { get; set; }
        public string? RoomDescription { get; set; }
        public int RoomSize { get; set; }
        /// <summary>
        /// RoomAddress is an int, not text; the full addresses come in UserAddress.
        /// </summary>
        public int RoomAddress { get; set; }
        /// <summary>
        /// CheckIn and CheckOut are free strings, so this type enforces no time format.
        /// </summary>
        public string? CheckIn { get; set; }
        public string? CheckOut { get; set; }
        public string? CancelPolicy { get; set; }
        public string? RequiredDoc { get; set; }
        public string? AgeRestriction { get; set; }
        public bool PetsAllowed { get; set; }
        public bool SmokingAllowed { get; set; }
        public bool PartyAllowed { get; set; }
        public bool IsActive { get; set; }
        public bool IsVerified { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime ModifiedAt { get; set; }
        public int CreatedBy { get; set; }
        public string? CreatedByName { get; set; }
        public int Franchise { get; set; }
        public int OwnerId { get; set; }
        public string? OwnerName { get; set; }
        public decimal PricePerNight { get; set; }
        public List<AddressViewModel>? UserAddress { get; set; }
    }
}
