using BookingApp.ApplicationServices.Contracts;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models.Dtos.Utils;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ReqModels.Trip;
using BookingApp.Common.Models.ResModels.Trip;
using BookingApp.Common.Models.Trip;
using BookingApp.Data.Contracts;
using BookingApp.Data.DatabaseContexts;
using BookingApp.Data.Entities;
using BookingApp.Repositories.Repositories;
using BookingWebApp.Common.Entities.ReqModels.Trip;
using Microsoft.EntityFrameworkCore;

namespace BookingApp.Data.Repositories
{
    /// <summary>
    /// Trips, their itinerary days and day details, facilities, gallery and status; the lists and the
    /// detail answer whole trips through one query and one mapping.
    /// </summary>
    public class TripRepository : ITripRepository
    {
        private readonly BookingAppContext _context;
        private CommonRepository _commonRepository;

        public TripRepository(BookingAppContext context, CommonRepository common)
        {
            _context = context;
            _commonRepository = common;
        }

        /// <summary>
        /// New trips start inactive and unverified, so listedTrips hides them until the owner
        /// submits and the franchise verifies. On any exception nothing is thrown: Status is false
        /// and Message carries the exception text.
        /// </summary>
        public Task<BaseResponseModel> CreateTrip(CreateTripReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                TTrip trip = new TTrip();
                setTripBasicInfo(trip, req);
                trip.OwnerId = req.OwnerId;
                trip.Franchise = req.Franchise;
                trip.CreatedBy = req.CreatedBy;
                trip.IsActive = false;
                trip.IsVerified = false;
                trip.IsDeleted = false;
                // Local time. getTripsResModel sorts newest first on this value.
                trip.CreatedAt = DateTime.Now;

                _context.TTrips.Add(trip);
                _context.SaveChanges();

                res.Status = true;
                res.Message = "Trip created successfully";
                // TripId is read after SaveChanges, once the new row's key has been filled in.
                res.ExtraMessage = trip.TripId.ToString();
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// Only the shared fields change. Owner, franchise, creator and the active and verified
        /// flags stay as they were, so a listed trip stays listed after an edit.
        /// </summary>
        public Task<BaseResponseModel> UpdateTripBasicInfo(CreateTripReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.TTrips.Find(req.TripId);
                if (obj != null)
                {
                    setTripBasicInfo(obj, req);
                    _context.SaveChanges();
                    res.Status = true;
                    res.Message = "Trip updated successfully";
                    res.ExtraMessage = obj.TripId.ToString();
                }
                else
                {
                    res.Status = false;
                    res.Message = "Trip not found";
                }
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// The fields create and update share; owner, franchise and creator are set on create only.
        /// </summary>
        private void setTripBasicInfo(TTrip trip, CreateTripReqModel req)
        {
            trip.Title = req.Title;
            trip.Description = req.Description;
            trip.CategoryId = req.CategoryId;
            trip.BookingTypeId = req.BookingTypeId;
            trip.CityId = req.CityId;
            trip.NoOfDays = req.NoOfDays;
            trip.PricePerPerson = req.PricePerPerson;
            // Set here so that both create and update stamp ModifiedAt.
            trip.ModifiedAt = DateTime.Now;
        }

        /// <summary>
        /// DayNo is stored as given. Days with the same DayNo may coexist, and toTripDataModel
        /// shows them in Id order within that number.
        /// </summary>
        public Task<BaseResponseModel> AddTripItineraryDay(TripItineraryDayDataModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                TTripItineraryDay day = new TTripItineraryDay();
                day.TripId = req.TripId;
                day.DayNo = req.DayNo;
                day.Title = req.Title;
                day.Description = req.Description;

                _context.TTripItineraryDays.Add(day);
                _context.SaveChanges();

                res.Status = true;
                res.Message = "Itinerary day saved successfully";
                res.ExtraMessage = day.Id.ToString();
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// TripId is not copied, so an update never moves a day to another trip.
        /// </summary>
        public Task<BaseResponseModel> UpdateTripItineraryDay(TripItineraryDayDataModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.TTripItineraryDays.Find(req.Id);
                if (obj != null)
                {
                    obj.DayNo = req.DayNo;
                    obj.Title = req.Title;
                    obj.Description = req.Description;
                    _context.SaveChanges();
                    res.Status = true;
                    res.Message = "Itinerary day updated successfully";
                    res.ExtraMessage = obj.Id.ToString();
                }
                else
                {
                    res.Status = false;
                    res.Message = "Itinerary day not found";
                }
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// The day's details are loaded and removed with it (the table cascades as well).
        /// </summary>
        public Task<BaseResponseModel> DeleteTripItineraryDay(int dayId)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.TTripItineraryDays.Include(x => x.TTripItineraryDayDetails).FirstOrDefault(x => x.Id == dayId);
                if (obj != null)
                {
                    _context.TTripItineraryDays.Remove(obj);
                    _context.SaveChanges();
                    res.Status = true;
                    res.Message = "Itinerary day deleted successfully";
                }
                else
                {
                    res.Status = false;
                    res.Message = "Itinerary day not found";
                }
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// Details are listed by Id, not by Time, so the order they are added is the order they are
        /// shown.
        /// </summary>
        public Task<BaseResponseModel> AddTripItineraryDayDetail(TripItineraryDayDetailDataModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                TTripItineraryDayDetail detail = new TTripItineraryDayDetail();
                detail.DayId = req.DayId;
                detail.Time = req.Time;
                detail.Title = req.Title;
                detail.Description = req.Description;

                _context.TTripItineraryDayDetails.Add(detail);
                _context.SaveChanges();

                res.Status = true;
                res.Message = "Itinerary detail saved successfully";
                res.ExtraMessage = detail.Id.ToString();
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        public Task<BaseResponseModel> UpdateTripItineraryDayDetail(TripItineraryDayDetailDataModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.TTripItineraryDayDetails.Find(req.Id);
                if (obj != null)
                {
                    // DayId is not copied, so a detail stays on its day.
                    obj.Time = req.Time;
                    obj.Title = req.Title;
                    obj.Description = req.Description;
                    _context.SaveChanges();
                    res.Status = true;
                    res.Message = "Itinerary detail updated successfully";
                    res.ExtraMessage = obj.Id.ToString();
                }
                else
                {
                    res.Status = false;
                    res.Message = "Itinerary detail not found";
                }
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        public Task<BaseResponseModel> DeleteTripItineraryDayDetail(int id)
        {
            return _commonRepository.removeById(_context.TTripItineraryDayDetails, id, "Itinerary detail deleted successfully", "Itinerary detail not found");
        }

        /// <summary>
        /// Rows are only added; existing facilities of the trip are kept. One SaveChanges covers
        /// the whole list, and an empty list still reports success.
        /// </summary>
        public Task<BaseResponseModel> AddTripFacilities(AddTripFacilitiesReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                foreach (var facility in req.Facilities)
                {
                    TTripFacility fac = new TTripFacility();
                    fac.TripId = req.TripId;
                    fac.FacilityId = facility;
                    _context.TTripFacilities.Add(fac);
                }
                _context.SaveChanges();
                res.Status = true;
                res.Message = "Trip facilities updated successfully";
                res.ExtraMessage = req.TripId.ToString();
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        public Task<BaseResponseModel> RemoveTripFacility(int id)
        {
            return _commonRepository.removeById(_context.TTripFacilities, id, "Facility deleted successfully", "Facility not found");
        }

        /// <summary>
        /// Only the path of the file is recorded here. The row starts active, and its Id comes back
        /// in ExtraMessage.
        /// </summary>
        public Task<BaseResponseModel> AddTripGallery(string filePath, string caption, string filetype, int tripId)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = new TTripGallery();
                obj.TripId = tripId;
                obj.FileType = filetype;
                obj.Filepath = filePath;
                obj.Caption = caption;
                obj.IsActive = true;

                _context.TTripGalleries.Add(obj);
                _context.SaveChanges();

                res.Status = true;
                res.Message = "Trip gallery saved successfully";
                res.ExtraMessage = obj.Id.ToString();
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        public Task<BaseResponseModel> delTripGallery(int galleryId)
        {
            return _commonRepository.removeById(_context.TTripGalleries, galleryId, "File deleted successfully", "File not found");
        }

        /// <summary>
        /// The owner submits (isActivated true: status true submits, false withdraws); the franchise
        /// verifies (isActivated false: status true verifies a submitted trip, false rejects it).
        /// </summary>
        public Task<BaseResponseModel> updateTripStatus(int tripId, bool status, bool isActivated)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.TTrips.Find(tripId);
                if (obj == null)
                {
                    res.Status = false;
                    res.Message = "Trip not found";
                    return Task.FromResult(res);
                }
                if (isActivated)
                {
                    obj.IsActive = status;
                    // Submitting and withdrawing both clear IsVerified, so every owner change
                    // needs the franchise to verify again.
                    obj.IsVerified = false;
                }
                else if (status)
                {
                    // The franchise can verify only a trip the owner has submitted.
                    if (!obj.IsActive)
                    {
                        res.Status = false;
                        res.Message = "This trip is not submitted for verfication. Please ask the owner to submit for verfication.";
                        return Task.FromResult(res);
                    }
                    obj.IsVerified = true;
                }
                else
                {
                    // A rejection also clears IsActive, so the owner must submit again.
                    obj.IsActive = false;
                    obj.IsVerified = false;
                }
                obj.ModifiedAt = DateTime.Now;
                _context.SaveChanges();
                res.Status = true;
                res.Message = "Trip updated successfully";
                res.ExtraMessage = "";
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        public Task<GetTripsResModel> GetTripsByOwner(GetRoomsReqModel req)
        {
            // The owner sees every state except deleted, unpaged.
            return getTripsResModel(_context.TTrips.Where(x => x.IsDeleted == false && x.OwnerId == req.ownedBy), null);
        }

        public Task<GetTripsResModel> getTripsForFranchiseVerification(GetRoomsReqModel req)
        {
            // The franchise queue holds trips that have been submitted but not yet verified.
            return getTripsResModel(_context.TTrips.Where(x => x.IsDeleted == false && x.Franchise == req.ownedBy && x.IsActive == true && x.IsVerified == false), null);
        }

        public Task<GetTripsResModel> GetTripByTripId(int tripId)
        {
            // Not filtered on IsDeleted. An unknown id gives empty data with Status still true.
            return getTripsResModel(_context.TTrips.Where(x => x.TripId == tripId), null);
        }

        public Task<GetTripsResModel> getFeaturedTrips(PageBaseReqModel req)
        {
            return getTripsResModel(listedTrips(), req);
        }

        /// <summary>
        /// Listed trips, narrowed by a word of the title or description, a category and a city when
        /// they are given.
        /// </summary>
        public Task<GetTripsResModel> getTrips(GetTripsReqModel req)
        {
            var trips = listedTrips();
            // Only a null or empty search is skipped; whitespace is searched as typed. The
            // null-forgiving mark only quiets the compiler, so a trip without a description can
            // still match on its title.
            if (!string.IsNullOrEmpty(req.search))
                trips = trips.Where(x => x.Title.Contains(req.search) || x.Description!.Contains(req.search));
            if (req.categoryId.HasValue)
                trips = trips.Where(x => x.CategoryId == req.categoryId);
            if (req.cityId.HasValue)
                trips = trips.Where(x => x.CityId == req.cityId);
            return getTripsResModel(trips, req);
        }

        /// <summary>
        /// Trips the public sees: active, verified and not deleted.
        /// </summary>
        private IQueryable<TTrip> listedTrips()
        {
            return _context.TTrips.Where(x => x.IsActive && x.IsVerified && !x.IsDeleted);
        }

        /// <summary>
        /// Newest first; one page when page is given, every row otherwise. Each trip comes with its
        /// names, days (with details), facilities and gallery.
        /// </summary>
        private Task<GetTripsResModel> getTripsResModel(IQueryable<TTrip> trips, PageBaseReqModel? page)
        {
            GetTripsResModel res = new GetTripsResModel();
            try
            {
                // Counted before ordering and paging, so totalCount is the filtered total, not the
                // page size.
                res.totalCount = trips.Count();
                // TripId breaks ties on CreatedAt so the order is unique. Split queries rerun the
                // order and paging for each collection, and a unique order keeps them on the same
                // trips. Splitting also avoids one join multiplying days, details, facilities and
                // gallery rows.
                var query = trips.OrderByDescending(x => x.CreatedAt).ThenByDescending(x => x.TripId)
                    .Include(x => x.Owner).Include(x => x.Category).Include(x => x.BookingType).Include(x => x.City)
                    .Include(x => x.TTripItineraryDays).ThenInclude(x => x.TTripItineraryDayDetails)
                    .Include(x => x.TTripFacilities).ThenInclude(x => x.Facility)
                    .Include(x => x.TTripGalleries)
                    .AsSplitQuery();
                if (page != null)
                {
                    res.pageNo = page.pageNo;
                    res.pageSize = page.pageSize;
                    // pageNo is 1-based. For example, pageNo 3 with pageSize 10 skips 20 rows and
                    // returns rows 21 to 30.
                    query = query.Skip((page.pageNo - 1) * page.pageSize).Take(page.pageSize);
                }
                // ToList runs the queries; mapping then happens in memory.
                foreach (var x in query.ToList())
                {
                    res.data.Add(toTripDataModel(x));
                }
                res.Status = true;
                res.Message = "successfully";
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// A facility's Id is its row id in T_TripFacility, the id RemoveTripFacility takes.
        /// </summary>
        private TripDataModel toTripDataModel(TTrip x)
        {
            var item = new TripDataModel();
            item.TripId = x.TripId;
            item.Title = x.Title;
            item.Description = x.Description;
            item.CategoryId = x.CategoryId;
            // Category, BookingType, City and Owner are read without null checks, so they rely on
            // the Includes in getTripsResModel. A null one raises an exception, and the whole
            // answer becomes Status false.
            item.CategoryName = x.Category.Category;
            item.BookingTypeId = x.BookingTypeId;
            item.BookingTypeName = x.BookingType.BookingType;
            item.CityId = x.CityId;
            item.CityName = x.City.CityName;
            item.NoOfDays = x.NoOfDays;
            item.PricePerPerson = x.PricePerPerson;
            item.OwnerId = x.OwnerId;
            item.OwnerName = x.Owner.Name;
            item.Franchise = x.Franchise;
            item.CreatedBy = x.CreatedBy;
            // The creator is not included. Find returns a user the context already tracks without
            // a query and otherwise queries once per trip; an unknown id gives a null name.
            item.CreatedByName = _context.UUsers.Find(x.CreatedBy)?.Name;
            item.IsActive = x.IsActive;
            item.IsVerified = x.IsVerified;
            item.IsDeleted = x.IsDeleted;
            item.CreatedAt = x.CreatedAt;
            item.ModifiedAt = x.ModifiedAt;
            // Days are ordered by DayNo and then Id, so days sharing a number keep the order they
            // were added.
            item.Days = x.TTripItineraryDays.OrderBy(d => d.DayNo).ThenBy(d => d.Id).Select(d => new TripItineraryDayDataModel
            {
                Id = d.Id,
                TripId = d.TripId,
                DayNo = d.DayNo,
                Title = d.Title,
                Description = d.Description,
                Details = d.TTripItineraryDayDetails.OrderBy(t => t.Id).Select(t => new TripItineraryDayDetailDataModel
                {
                    Id = t.Id,
                    DayId = t.DayId,
                    Time = t.Time,
                    Title = t.Title,
                    Description = t.Description
                }).ToList()
            }).ToList();
            item.Facilities = x.TTripFacilities.OrderBy(f => f.Id).Select(f => new TripLookupDataModel { Id = f.Id, Title = f.Facility.Facility, Icon = f.Facility.Icon }).ToList();
            item.Gallery = x.TTripGalleries.OrderBy(g => g.Id).Select(g => new FileViewModel { Id = g.Id, Filepath = g.Filepath, Caption = g.Caption, FileType = g.FileType }).ToList();
            return item;
        }
    }
}
