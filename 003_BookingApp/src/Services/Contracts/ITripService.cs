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
    /// </summary>
    public interface ITripService
    {

        Task<BaseResponseModel> CreateTrip(CreateTripReqModel req);
        /// <summary>
        /// Reuses the create model, so the trip id must be set inside it.
        /// </summary>
        Task<BaseResponseModel> UpdateTripBasicInfo(CreateTripReqModel req);

        Task<BaseResponseModel> AddTripFacilities(AddTripFacilitiesReqModel req);
        Task<BaseResponseModel> RemoveTripFacility(int id);


        Task<BaseResponseModel> AddTripItineraryDay(TripItineraryDayDataModel req);
        Task<BaseResponseModel> UpdateTripItineraryDay(TripItineraryDayDataModel req);
        Task<BaseResponseModel> DeleteTripItineraryDay(int dayId);

        Task<BaseResponseModel> AddTripItineraryDayDetail(TripItineraryDayDetailDataModel req);
        Task<BaseResponseModel> UpdateTripItineraryDayDetail(TripItineraryDayDetailDataModel req);
        Task<BaseResponseModel> DeleteTripItineraryDayDetail(int id);


        Task<BaseResponseModel> delTripGallery(int galleryId);

        /// <summary>
        /// The last parameter holds the trip id despite its name.
        /// </summary>
        Task<BaseResponseModel> AddTripGallery(string filePath, string caption, string filetype, int vehicleId);

        Task<BaseResponseModel> updateTripStatus(int tripId, bool status, bool isActivated);

        Task<GetTripsResModel> GetTripsByOwner(GetRoomsReqModel req);

        /// <summary>
        /// Uses the room request model for the franchise verification list.
        /// </summary>
        Task<GetTripsResModel> getTripsForFranchiseVerification(GetRoomsReqModel req);
        Task<GetTripsResModel> GetTripByTripId(int tripId);

        Task<GetTripsResModel> getTrips(GetTripsReqModel req);

        Task<GetTripsResModel> getFeaturedTrips(PageBaseReqModel req);
    }
}
