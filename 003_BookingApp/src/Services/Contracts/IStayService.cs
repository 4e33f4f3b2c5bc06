using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ResModels.stays;

namespace BookingApp.Services.Contracts
{
    /// <summary>
    /// Read-only stay queries; single and list calls share one result type.
    /// </summary>
    public interface IStayService
    {
       
        Task<GetFeaturedStaysResModel> getFeaturedStays(PageBaseReqModel req);

        Task<GetFeaturedStaysResModel> getStays(GetStaysReqModel req);

        Task<GetFeaturedStaysResModel> getStayById(int stayId);
    }
}
