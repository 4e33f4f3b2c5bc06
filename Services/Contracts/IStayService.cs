using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ResModels.stays;

namespace BookingApp.Services.Contracts
{
    /// <summary>
    /// Read-only stay queries; single and list calls share one result type.
    /// Guest-facing stay queries; all three return the featured-stays result model.
    /// </summary>
    public interface IStayService
    {
       
        Task<GetFeaturedStaysResModel> getFeaturedStays(PageBaseReqModel req);

        Task<GetFeaturedStaysResModel> getStays(GetStaysReqModel req);

        /// <summary>
        /// A single stay lookup still returns the list-shaped featured result model.
        /// </summary>
        Task<GetFeaturedStaysResModel> getStayById(int stayId);
    }
}
