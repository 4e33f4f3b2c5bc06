/*
 * Implements trip operations by forwarding each call unchanged to the injected trip repository and
 * returning its task without awaiting. Trips are edited in parts: basic info, facilities,
 * itinerary days and the detail entries under each day, gallery items and status. Listings go by
 * owner, for franchise verification, featured, filtered and by trip id. Nothing here checks that a
 * day exists before its details are added, so that ordering is left to the repository and the
 * caller.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ReqModels.Trip;
using BookingApp.Common.Models.ResModels.Trip;
using BookingApp.Common.Models.Trip;
using BookingApp.Data.Contracts;
using BookingApp.Services.Contracts;
using BookingWebApp.Common.Entities.ReqModels.Trip;

namespace BookingApp.Services.Services
{
    public class TripService : ITripService
    {
        /// <summary>
        /// Assigned once by the constructor and read by every method.
        /// </summary>
        private ITripRepository _repository;

        public TripService(ITripRepository tripRepository)
        {
            _repository = tripRepository;
        }

        /// <summary>
        /// Add and update take the same day model but reach different repository methods, so the
        /// choice is made by which one the caller invokes.
        /// </summary>
        public Task<BaseResponseModel> AddTripItineraryDay(TripItineraryDayDataModel req)
        {
            return _repository.AddTripItineraryDay(req);
        }
        public Task<BaseResponseModel> UpdateTripItineraryDay(TripItineraryDayDataModel req)
        {
            return _repository.UpdateTripItineraryDay(req);
        }
        /// <summary>
        /// Deleting a day takes only its id; this class does nothing itself about detail entries
        /// under that day.
        /// </summary>
        public Task<BaseResponseModel> DeleteTripItineraryDay(int dayId)
        {
            return _repository.DeleteTripItineraryDay(dayId);
        }

        public Task<BaseResponseModel> AddTripItineraryDayDetail(TripItineraryDayDetailDataModel req)
        {
            return _repository.AddTripItineraryDayDetail(req);
        }
        public Task<BaseResponseModel> UpdateTripItineraryDayDetail(TripItineraryDayDetailDataModel req)
        {
            return _repository.UpdateTripItineraryDayDetail(req);
        }
        public Task<BaseResponseModel> DeleteTripItineraryDayDetail(int id)
        {
            return _repository.DeleteTripItineraryDayDetail(id);
        }

        public Task<BaseResponseModel> CreateTrip(CreateTripReqModel req)
        {
            return _repository.CreateTrip(req);
        }

        /// <summary>
        /// Forwards the same model type used by CreateTrip to a separate repository method.
        /// </summary>
        public Task<BaseResponseModel> UpdateTripBasicInfo(CreateTripReqModel req)
        {
            return _repository.UpdateTripBasicInfo(req);
        }

        public Task<BaseResponseModel> AddTripFacilities(AddTripFacilitiesReqModel req)
        {
            return _repository.AddTripFacilities(req);
        }
        /// <summary>
        /// Removes by a single id, while adding goes through a request model.
        /// </summary>
        public Task<BaseResponseModel> RemoveTripFacility(int id)
        {
            return _repository.RemoveTripFacility(id);
        }

        public Task<BaseResponseModel> delTripGallery(int galleryId)
        {
            return _repository.delTripGallery(galleryId);
        }

        /// <summary>
        /// The trip id comes last after three strings in a fixed order, matching the room and
        /// vehicle gallery calls.
        /// </summary>
        public Task<BaseResponseModel> AddTripGallery(string filePath, string caption, string filetype, int tripId)
        {
            return _repository.AddTripGallery(filePath, caption, filetype, tripId);
        }

        /// <summary>
        /// The two flags go through in order, so swapping them at a call site compiles but changes
        /// the other flag.
        /// </summary>
        public Task<BaseResponseModel> updateTripStatus(int tripId, bool status, bool isActivated)
        {
            return _repository.updateTripStatus(tripId, status, isActivated);
        }

        public Task<GetTripsResModel> GetTripsByOwner(GetRoomsReqModel req)
        {
            return _repository.GetTripsByOwner(req);
        }

        public Task<GetTripsResModel> getTripsForFranchiseVerification(GetRoomsReqModel req)
        {
            return _repository.getTripsForFranchiseVerification(req);
        }

        public Task<GetTripsResModel> GetTripByTripId(int tripId)
        {
            return _repository.GetTripByTripId(tripId);
        }

        /// <summary>
        /// Featured and filtered listings return the same trip result type as the single-trip
        /// lookup.
        /// </summary>
        public Task<GetTripsResModel> getFeaturedTrips(PageBaseReqModel req)
        {
            return _repository.getFeaturedTrips(req);
        }

        public Task<GetTripsResModel> getTrips(GetTripsReqModel req)
        {
            return _repository.getTrips(req);
        }
    }
}
