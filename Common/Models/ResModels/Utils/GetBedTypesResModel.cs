/*
 * Answers a bed type lookup with the status fields and a list of bed types.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Utils;

namespace BookingApp.Common.Models.ResModels.Utils
{
    public class GetBedTypesResModel : BaseResponseModel
    {
        public List<BedTypeViewModel> data { get; set; } = new List<BedTypeViewModel>();
    }
}
