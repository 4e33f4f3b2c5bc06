/*
 * Answers a merchant gallery query with the status fields and a list of files.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Utils;

namespace BookingApp.Common.Models.ResModels.users
{
    public class GetMerchantGalleryResModel : BaseResponseModel
    {
        public List<FileViewModel> data { get; set; } = new List<FileViewModel>();
    }
}
