/*
 * Groups facilities under one facility type, with the type's icon and active flag. Room details,
 * room facility answers and vehicles all use this type to list their facilities by category.
 */
namespace BookingApp.Common.Models.Dtos.Room
{
    public class CategoryWithFacilitiesViewModel
    {
        public int CatId { get; set; }
        public int? FacilityTypeId { get; set; }
        public string? FacilityType { get; set; }
        public string? TypeIcon { get; set; }
        public bool IsActive { get; set; }
        public List<FacilityViewModel> Facilities { get; set; } = new List<FacilityViewModel>();
    }
}
