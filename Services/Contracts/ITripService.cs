using BookingWebApp.Common.Entities.ReqModels.Trip;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ReqModels.Trip;
using BookingApp.Common.Models.ResModels.Trip;
using BookingApp.Common.Models.Trip;

namespace BookingApp.Services.Contracts
{
    /// <summary>
    /// Trip contract covering basic info, facilities, itinerary days with their details, gallery
    /// and status.
    /// Owner operations on trips, covering basic info, itinerary days and their details,
    /// facilities, gallery and status.
    /// </summary>
    public interface ITripService
    {

        Task<BaseResponseModel> CreateTrip(CreateTripReqModel req);
        /// <summary>
        /// Reuses the create model, so the trip id must be set inside it.
        /// Updating reuses the creation request model, so both calls share the same fields.
        /// </summary>
        Task<BaseResponseModel> UpdateTripBasicInfo(CreateTripReqModel req);

        Task<BaseResponseModel> AddTripFacilities(AddTripFacilitiesReqModel req);
        Task<BaseResponseModel> RemoveTripFacility(int id);


        /// <summary>
        /// Itinerary days and their details are managed through separate add, update and delete
        /// calls, each keyed by its own id.
        /// </summary>
        Task<BaseResponseModel> AddTripItineraryDay(TripItineraryDayDataModel req);
        Task<BaseResponseModel> UpdateTripItineraryDay(TripItineraryDayDataModel req);
        Task<BaseResponseModel> DeleteTripItineraryDay(int dayId);

        Task<BaseResponseModel> AddTripItineraryDayDetail(TripItineraryDayDetailDataModel req);
        Task<BaseResponseModel> UpdateTripItineraryDayDetail(TripItineraryDayDetailDataModel req);
        Task<BaseResponseModel> DeleteTripItineraryDayDetail(int id);


        Task<BaseResponseModel> delTripGallery(int galleryId);

        /// <summary>
        /// The parameters follow the same positional order as the other gallery additions, with the
        /// owning id last.
        /// </summary>
        Task<BaseResponseModel> AddTripGallery(string filePath, string caption, string filetype, int tripId);

        /// <summary>
        /// Status and activation are passed as independent flags.
        /// </summary>
        Task<BaseResponseModel> updateTripStatus(int tripId, bool status, bool isActivated);

        Task<GetTripsResModel> GetTripsByOwner(GetRoomsReqModel req);

        /// <summary>
        /// Uses the room request model for the franchise verification list.
        /// Owner and franchise verification listings take the room request model as well.
        /// </summary>
        Task<GetTripsResModel> getTripsForFranchiseVerification(GetRoomsReqModel req);
        Task<GetTripsResModel> GetTripByTripId(int tripId);

        Task<GetTripsResModel> getTrips(GetTripsReqModel req);

        Task<GetTripsResModel> getFeaturedTrips(PageBaseReqModel req);
    }
}
