/*
 * Bundles everything about one room for a detail answer: basic info, capacity, beds, nearby
 * places, facilities grouped by category, and gallery files. Every part is nullable, so a consumer
 * must check each part before using it.
 */
using BookingApp.Common.Models.Dtos.Utils;

namespace BookingApp.Common.Models.Dtos.Room
{
    public class RoomDetailViewModel
    {
        public RoomViewModel? RoomBasicInfo { get; set; }
        public RoomCapacityViewModel? RoomCapacity { get; set; }
        public RoomBedViewModel? RoomBedDetails { get; set; }
        public List<RoomNearbyPlaceViewModel>? RoomNearbyPlaces { get; set; }
        public List<CategoryWithFacilitiesViewModel>? RoomFacilities { get; set; }
        public List<FileViewModel>? RoomGalleries { get; set; }
    }
}
