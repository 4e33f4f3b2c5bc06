/*
 * Implements guest-facing stay reads by passing each request straight to the injected stay
 * repository and returning its task unawaited.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ResModels.stays;
using BookingApp.Data.Contracts;
using BookingApp.Services.Contracts;

namespace BookingApp.Services.Services
{
    public class StayService : IStayService
    {
        private IStayRepository _repository;

        public StayService(IStayRepository repository)
        {
            _repository = repository;
        }

        public Task<GetFeaturedStaysResModel> getFeaturedStays(PageBaseReqModel req)
        {
            return _repository.getFeaturedStays(req);
        }

        public Task<GetFeaturedStaysResModel> getStays(GetStaysReqModel req)
        {
            return _repository.getStays(req);
        }

        /// <summary>
        /// Looks up by stay id yet returns the same model as the paged listings.
        /// </summary>
        public Task<GetFeaturedStaysResModel> getStayById(int stayId)
        {
            return _repository.getStayById(stayId);
        }

    }
}
