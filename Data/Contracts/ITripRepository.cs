using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ReqModels.Trip;
using BookingApp.Common.Models.ResModels.Trip;
using BookingApp.Common.Models.Trip;
using BookingWebApp.Common.Entities.ReqModels.Trip;

namespace BookingApp.Data.Contracts
{
    /// <summary>
    /// Trip persistence, covering itinerary days, their detail rows, facilities and gallery
    /// entries.
    /// </summary>
    public interface ITripRepository
    {
        Task<BaseResponseModel> CreateTrip(CreateTripReqModel req);
        Task<BaseResponseModel> UpdateTripBasicInfo(CreateTripReqModel req);
        Task<BaseResponseModel> AddTripItineraryDay(TripItineraryDayDataModel req);
        Task<BaseResponseModel> UpdateTripItineraryDay(TripItineraryDayDataModel req);
        /// <summary>
        /// Deleting a day also removes its detail rows, through the cascade that BookingAppContext
        /// configures.
        /// </summary>
        Task<BaseResponseModel> DeleteTripItineraryDay(int dayId);
        Task<BaseResponseModel> AddTripItineraryDayDetail(TripItineraryDayDetailDataModel req);
        Task<BaseResponseModel> UpdateTripItineraryDayDetail(TripItineraryDayDetailDataModel req);
        Task<BaseResponseModel> DeleteTripItineraryDayDetail(int id);
        Task<BaseResponseModel> AddTripFacilities(AddTripFacilitiesReqModel req);
        Task<BaseResponseModel> RemoveTripFacility(int id);
        Task<BaseResponseModel> AddTripGallery(string filePath, string caption, string filetype, int tripId);
        Task<BaseResponseModel> delTripGallery(int galleryId);
        Task<BaseResponseModel> updateTripStatus(int tripId, bool status, bool isActivated);
        /// <summary>
        /// Owner and franchise-verification lists reuse the room request model GetRoomsReqModel.
        /// </summary>
        Task<GetTripsResModel> GetTripsByOwner(GetRoomsReqModel req);
        Task<GetTripsResModel> getTripsForFranchiseVerification(GetRoomsReqModel req);
        Task<GetTripsResModel> GetTripByTripId(int tripId);
        Task<GetTripsResModel> getFeaturedTrips(PageBaseReqModel req);
        /// <summary>
        /// Search takes its own GetTripsReqModel, while the featured list takes only paging.
        /// </summary>
        Task<GetTripsResModel> getTrips(GetTripsReqModel req);
    }
}
