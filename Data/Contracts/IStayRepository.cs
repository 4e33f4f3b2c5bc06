using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ResModels.stays;

namespace BookingApp.Data.Contracts
{
    /// <summary>
    /// Read-only contract: stays are listed and fetched here, never written.
    /// </summary>
    public interface IStayRepository
    {
        Task<GetFeaturedStaysResModel> getFeaturedStays(PageBaseReqModel req);
        Task<GetFeaturedStaysResModel> getStays(GetStaysReqModel req);
        Task<GetFeaturedStaysResModel> getStayById(int stayId);
    }
}
