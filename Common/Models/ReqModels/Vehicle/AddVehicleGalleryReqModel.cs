using Microsoft.AspNetCore.Http;

namespace BookingApp.Common.Models.ReqModels.Vehicle
{
    /// <summary>
    /// Multipart upload for a vehicle or trip image: v_doc_type is the caption, VehicleId the
    /// owning vehicle or trip.
    /// </summary>
    public class AddVehicleGalleryReqModel
    {
        public int VehicleId { get; set; }
        public string? v_doc_type { get; set; }
        public IFormFile? File { get; set; }
    }
}
