/*
 * Describes one vehicle listing with its make, model, type, year, seats, daily price, owner,
 * creator, status flags and timestamps. It also nests the vehicle's cities, its facilities grouped
 * by category, its gallery files and its inspections.
 */
using BookingApp.Common.Models.Dtos.Room;
using BookingApp.Common.Models.Dtos.Utils;
using BookingApp.Common.Models.ReqModels.Vehicle;

namespace BookingApp.Common.Models
{
    /// <summary>
    /// One vehicle: create and update take its plain fields; lists and the detail fill the rest.
    /// </summary>
    public class VehicleDataModel
    {
        public int VehicleId { get; set; }
        public string? Title { get; set; }
        public string? Make { get; set; }
        public string? Model { get; set; }
        public string? VehicleType { get; set; }
        public int Year { get; set; }
        public int Seats { get; set; }
        /// <summary>
        /// PricePerDay is a decimal, as room and trip prices are, so amounts avoid binary
        /// floating-point rounding.
        /// </summary>
        public decimal PricePerDay { get; set; }
        public string? Description { get; set; }
        public int OwnerId { get; set; }
        public string? OwnerName { get; set; }
        public int Franchise { get; set; }
        public int CreatedBy { get; set; }
        public string? CreatedByName { get; set; }
        public bool IsActive { get; set; }
        public bool IsVerified { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime ModifiedAt { get; set; }
        /// <summary>
        /// The four nested lists have no initializer, so each is null until filled and a reader
        /// must check it before iterating.
        /// </summary>
        public List<VehicleCityDataModel>? Cities { get; set; }
        public List<CategoryWithFacilitiesViewModel>? Facilities { get; set; }
        public List<FileViewModel>? Gallery { get; set; }
        public List<VehicleInspectionDataModel>? Inspections { get; set; }
    }
}
