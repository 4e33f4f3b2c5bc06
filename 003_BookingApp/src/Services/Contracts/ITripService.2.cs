using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Room;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ReqModels.Trip;
using BookingApp.Common.Models.ResModels.Room;
using BookingApp.Common.Models.ResModels.Trip;
using BookingApp.Common.Models.Trip;
using BookingApp.Data.Contracts;
using BookingApp.Logging;
using BookingWebApp.Common.Entities.ReqModels.Trip;
using System.Threading.Tasks;
using static BookingApp.Common.Entities.StringEnum;

namespace BookingApp.Services.Contracts
{
    /// <summary>
    /// Owner operations on trips, covering basic info, itinerary days and their details,
    /// facilities, gallery and status.
    /// </summary>
    public interface ITripService
    {
        Task<BaseResponseModel> CreateTrip(CreateTripReqModel req);
        /// <summary>
        /// Updating reuses the creation request model, so both calls share the same fields.
        /// </summary>
        Task<BaseResponseModel> UpdateTripBasicInfo(CreateTripReqModel req);
        Task<GetTripsResModel> GetTripByTripId(int tripId);
        Task<GetTripsResModel> GetTripsByOwner(GetRoomsReqModel req);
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
        Task<BaseResponseModel> AddTripFacilities(AddTripFacilitiesReqModel req);
        Task<BaseResponseModel> RemoveTripFacility(int id);
        Task<BaseResponseModel> delTripGallery(int galleryId);
        /// <summary>
        /// The parameters follow the same positional order as the other gallery additions, with the
        /// owning id last, although it is named as a vehicle id here.
        /// </summary>
        Task<BaseResponseModel> AddTripGallery(string message, string v_doc_type, string v, int vehicleId);
        /// <summary>
        /// Status and activation are passed as independent flags.
        /// </summary>
        Task<BaseResponseModel> updateTripStatus(int tripId, bool status, bool isActivated);
        /// <summary>
        /// Owner and franchise verification listings take the room request model as well.
        /// </summary>
        Task<GetTripsResModel> getTripsForFranchiseVerification(GetRoomsReqModel req);
        Task<GetTripsResModel> getFeaturedTrips(PageBaseReqModel req);
        Task<GetTripsResModel> getTrips(GetTripsReqModel req);
    }
}
