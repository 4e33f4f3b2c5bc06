/*
 * Answers a vehicle inspection images query with the status fields and a list of files.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Utils;

namespace BookingApp.Common.Models.ResModels.Vehicle
{
    public class GetVehicleInspectionImagesResModel : BaseResponseModel
    {
        public List<FileViewModel> data { get; set; } = new List<FileViewModel>();
    }
}
