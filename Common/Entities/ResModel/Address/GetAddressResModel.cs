/*
 * Answers an address query with the status fields and a list of addresses, which starts out empty.
 */
using BookingApp.Common.Entities.Dtos;

namespace BookingApp.Common.Entities.ResModel.Address
{
    public class GetAddressResModel : BaseResponseModel
    {
        public List<AddressViewModel> data { get; set; } = new List<AddressViewModel>();
    }
}
