/*
 * Answers a business type lookup with the status fields and a list of business types.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Utils;

namespace BookingApp.Common.Models.ResModels.Utils
{
    public class GetBussinessTypeResModel : BaseResponseModel
    {
        public List<BussinessTypeDataModel> data { get; set; } = new List<BussinessTypeDataModel>();
    }
}
