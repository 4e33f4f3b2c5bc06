/*
 * One bed type lookup row with a title and an active flag.
 */
namespace BookingApp.Common.Models.Dtos.Utils
{
    public class BedTypeViewModel
    {
        public int BedTypeId { get; set; }
        public string? Title { get; set; }
        public bool IsActive { get; set; }
    }
}
