/*
 * Reads and writes room listings through the Entity Framework context: the room row plus its
 * capacity, bed, nearby place, facility and gallery rows, and also the owner's addresses and logo.
 * Every public method catches exceptions and reports them as Status false with the exception
 * message. Most do their work synchronously and return a finished task through Task.FromResult.
 * Creation runs in a fixed order: createRoom saves the room to get its generated RoomId, then
 * saves capacity and bed rows under that id and runs a stored procedure for default amenities.
 * getRoomByRoomId builds the full detail view by calling getAddressResModel, getRoomFacilities and
 * getRoomGallery. updateRoomStatus drives publishing: an owner submits a room (active,
 * unverified), getRoomForFranchiseVerfication lists such rooms per franchise, and a verifier call
 * sets IsVerified.
 */
using BookingApp.Common.Entities.Dtos;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Entities.ResModel.Address;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ReqModels.RoomUpdate;
using BookingApp.Common.Models.ResModels.Room;
using BookingApp.Common.Models.ResModels.users;
using BookingApp.Data.Contracts;
using BookingApp.Data.DatabaseContexts;
using BookingApp.Data.Entities;
using BookingApp.Repositories.Repositories;
using Microsoft.EntityFrameworkCore;
using DataTable = System.Data.DataTable;
using SqlDbType = System.Data.SqlDbType;
using BookingApp.Common.Models.Dtos.Utils;
using BookingApp.Common.Models.Dtos.Room;
using BookingApp.Data.Helpers;

namespace BookingApp.Data.Repositories
{
    /// <summary>
    /// One instance works on one BookingAppContext, so all tracked changes and SaveChanges calls
    /// made by its methods share that context's unit of work.
    /// </summary>
    public class RoomRepository : IRoomRepository
    {
        /// <summary>
        /// Every query and save goes through this context. Entities fetched with Find are tracked,
        /// so the update methods only change properties and then call SaveChanges, with no explicit
        /// Update call.
        /// </summary>
        private readonly BookingAppContext _context;
        private CommonRepository _commonRepository;

        public RoomRepository(BookingAppContext context, CommonRepository common)
        {
            _context = context;
            _commonRepository = common;
        }

        /// <summary>
        /// Links each facility id in req.Facilities to the room under category req.CatId as a new
        /// RRoomFacility row, with AdditionalCharges off. The ids are catalog FacIds, the kind
        /// getRoomRemainingFacilitiesByCat returns as FacilityId. Existing rows are not checked, so
        /// a repeated id gets its own row. An empty list adds nothing and still reports success.
        /// </summary>
        public Task<BaseResponseModel> AddRoomRemaingFacilitiesByCat(AddRemainingRoomFacByCat req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                foreach (var facility in req.Facilities) {
                    RRoomFacility fac = new RRoomFacility();
                    fac.RoomId = req.RoomId;
                    fac.FacilityId = facility;
                    fac.CatId = req.CatId;
                    fac.AdditionalCharges = false;
                    _context.RRoomFacilities.Add(fac);
                    // SaveChanges runs once per facility, so each row is committed on its own. If
                    // the third of five inserts throws, the first two stay in the table while the
                    // response reports Status false.
                    _context.SaveChanges();
                }
                res.Status= true;
                res.Message = "Room facilities updated successfully";
                res.ExtraMessage = "";
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// Creates a room with its capacity and bed rows and returns the new RoomId as text in
        /// ExtraMessage. The request must carry RoomBasicInfo, RoomCapacity and RoomBedDetails. A
        /// null section throws when it is read, and this is reported as Status false.
        /// </summary>
        public Task<BaseResponseModel> createRoom(CreateRoomBasicReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                RRoom room = new RRoom();
                room.RoomType = req.RoomBasicInfo.RoomType;
                room.RoomDescription = req.RoomBasicInfo.RoomDescription;
                room.RoomSize = req.RoomBasicInfo.RoomSize;
                room.RoomAddress = req.RoomBasicInfo.RoomAddress;
                room.CheckIn = req.RoomBasicInfo.CheckIn;
                room.CheckOut = req.RoomBasicInfo.CheckOut;
                room.CancelPolicy = req.RoomBasicInfo.CancelPolicy;
                room.RequiredDoc = req.RoomBasicInfo.RequiredDoc;
                room.AgeRestriction = req.RoomBasicInfo.AgeRestriction;
                room.PetsAllowed = req.RoomBasicInfo.PetsAllowed;
                room.SmokingAllowed = req.RoomBasicInfo.SmokingAllowed;
                room.PartyAllowed = req.RoomBasicInfo.PartyAllowed;
                // New rooms start inactive and unverified. Only updateRoomStatus sets these flags
                // afterwards, once its listing checks pass.
                room.IsActive = false;
                room.IsVerified = false;
                room.IsDeleted = false;
                room.CreatedAt = DateTime.Now;
                room.ModifiedAt = DateTime.Now;
                room.CreatedBy = req.RoomBasicInfo.CreatedBy;
                room.Franchise = req.RoomBasicInfo.Franchise;
                room.OwnerId = req.RoomBasicInfo.OwnerId;
                room.PricePerNight = req.RoomBasicInfo.PricePerNight;

                _context.RRooms.Add(room);
                // This first save must come before the capacity and bed rows are built. The
                // database generates RoomId on insert and EF writes it back into room, and both
                // child rows use room.RoomId as their foreign key.
                _context.SaveChanges();

                RRoomCapacity capacity = new RRoomCapacity();
                capacity.Adult = req.RoomCapacity.Adult;
                capacity.Children = req.RoomCapacity.Children;
                capacity.Infant = req.RoomCapacity.Infant;
                capacity.RoomId = room.RoomId;
                _context.RRoomCapacities.Add(capacity);
                _context.SaveChanges();

                RRoomBed bed = new RRoomBed();
                bed.BedType = req.RoomBedDetails.BedType;
                bed.RoomId = room.RoomId;
                bed.DoubleBed = req.RoomBedDetails.DoubleBed;
                bed.SingleBed = req.RoomBedDetails.SingleBed;
                bed.ExtraBed = req.RoomBedDetails.ExtraBed;
                bed.BabyCot = req.RoomBedDetails.BabyCot;
                bed.Washroom = req.RoomBedDetails.Washroom;

                _context.RRoomBeds.Add(bed);
                _context.SaveChanges();
                res.Status = true;
                res.Message = "Room created successfully";
                res.ExtraMessage = room.RoomId.ToString();
                // Status, Message and ExtraMessage are set before the amenity step. If
                // AddAllRoomAmenities throws, the catch sets Status to false and replaces Message.
                // The room, capacity and bed rows are already committed by then, and ExtraMessage
                // still holds the new id.
                AddAllRoomAmenities(room.RoomId);
            }
            catch (Exception ex) {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }
        /// <summary>
        /// Runs the AddDefaultRoomAmenities stored procedure with the new room id, through a
        /// SQLHelper built on the same context. Any exception is rethrown so that createRoom's
        /// catch records it.
        /// </summary>
        private void AddAllRoomAmenities(int room_id) {
            SQLHelper _sqlHelper = new SQLHelper(_context);
            try
            {
                _sqlHelper.StoredProcedureName = "AddDefaultRoomAmenities";
                _sqlHelper.Parameters.Add("@RoomId", SqlDbType.Int).Value = room_id;
                _sqlHelper.ExecDataTable(_sqlHelper._connectionString, _sqlHelper._objCommand);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Adds one nearby place. ExtraMessage returns the place's RoomId, not the id of the new
        /// place row.
        /// </summary>
        public Task<BaseResponseModel> createRoomNearbyPlace(RoomNearbyPlaceViewModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                RRoomNearbyPlace obj = new RRoomNearbyPlace();
                obj.RoomId = req.RoomId;
                obj.PlaceName = req.PlaceName;
                obj.Distance = req.Distance;

                _context.RRoomNearbyPlaces.Add(obj);
                _context.SaveChanges();

                res.Status = true;
                res.Message = "Place saved successfully";
                res.ExtraMessage = obj.RoomId.ToString();
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// facilityId is the key of an RRoomFacility link row, the value getRoomFacilities returns
        /// as FacilityId, not a catalog facility id. On success ExtraMessage carries the room id
        /// the link belonged to. A missing row gives Status false.
        /// </summary>
        public Task<BaseResponseModel> delFacility(int facilityId)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.RRoomFacilities.Find(facilityId);
                if (obj != null)
                {
                    _context.RRoomFacilities.Remove(obj);
                    _context.SaveChanges();
                    res.Status = true;
                    res.Message = "Facility deleted successfully";
                    res.ExtraMessage = obj.RoomId.ToString();
                }
                else
                {
                    res.Status = false;
                    res.Message = "Facility not found";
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
        /// Soft delete: the row stays and IsDeleted is set, and getRoomByOwner and
        /// getRoomForFranchiseVerfication filter such rows out. Only the room's owner or creator
        /// gets through the check. A missing room and a user who is neither both get the same "Room
        /// not found" reply.
        /// </summary>
        public Task<BaseResponseModel> delRoom(int roomId, int user_id)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.RRooms.Find(roomId);
                if (obj != null && (obj.OwnerId == user_id || obj.CreatedBy == user_id))
                {
                    obj.IsDeleted = true;
                    obj.ModifiedAt = DateTime.Now;
                    _context.SaveChanges();
                    res.Status = true;
                    res.Message = "Room deleted successfully";
                    res.ExtraMessage = obj.RoomId.ToString();
                }
                else
                {
                    res.Status = false;
                    res.Message = "Room not found";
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
        /// Removes a nearby place by its id. An unknown id is not an error and still returns Status
        /// true.
        /// </summary>
        public Task<BaseResponseModel> delRoomNearbyPlace(int nearbyId)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.RRoomNearbyPlaces.Find(nearbyId);
                if (obj != null)
                {
                    _context.RRoomNearbyPlaces.Remove(obj);
                    _context.SaveChanges();
                }
                res.Status = true;
                res.Message = "Place deleted successfully";
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// Lists the non-deleted rooms whose OwnerId equals req.ownedBy as flat RoomViewModel
        /// items, without capacity, beds, facilities or pictures. When there are no rooms the
        /// result is an empty list with Status true.
        /// </summary>
        public Task<GetRoomResModel> getRoomByOwner(GetRoomsReqModel req)
        {
            GetRoomResModel res = new GetRoomResModel();
            try
            {
                
                var rooms = _context.RRooms.Where(x => x.IsDeleted == false  && x.OwnerId == req.ownedBy).ToList();
                var list = new List<RoomViewModel>();
                foreach (var x in rooms)
                {
                    var item = new RoomViewModel();
                    item.RoomId = x.RoomId;
                    item.RoomType = x.RoomType;
                    item.RoomDescription = x.RoomDescription;
                    item.RoomSize = x.RoomSize;
                    item.RoomAddress = x.RoomAddress;
                    item.CheckIn = x.CheckIn;
                    item.CheckOut = x.CheckOut;
                    item.CancelPolicy = x.CancelPolicy;
                    item.RequiredDoc = x.RequiredDoc;
                    item.AgeRestriction = x.AgeRestriction;
                    item.PetsAllowed = x.PetsAllowed;
                    item.SmokingAllowed = x.SmokingAllowed;
                    item.PartyAllowed = x.PartyAllowed;
                    item.IsActive = x.IsActive;
                    item.IsVerified = x.IsVerified;
                    item.IsDeleted = x.IsDeleted;
                    item.CreatedAt = x.CreatedAt;
                    item.ModifiedAt = x.ModifiedAt;
                    item.CreatedBy = x.CreatedBy;
                    item.Franchise = x.Franchise;
                    item.PricePerNight = x.PricePerNight;
                    list.Add(item);
                }

                res.Status = true;
                res.data = list;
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
        /// Stores a file path as the user's Logo and updates ModifiedAt. Only the path is written
        /// here, not the file itself. An unknown user_id gives Status false.
        /// </summary>
        public Task<BaseResponseModel> SaveLogo(string docPath, int user_id)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var user = _context.UUsers.Find(user_id);
                if (user != null)
                {
                    user.Logo = docPath;
                    user.ModifiedAt = DateTime.Now;
                    _context.SaveChanges();
                    res.Status = true;
                    res.Message = "Logo updated successfully";
                }
                else
                {
                    res.Status = false;
                    res.Message = "User not found";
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
        /// Builds the full detail view for one room. The query matches on RoomId alone and does not
        /// look at IsDeleted, so a soft-deleted room is still returned. An unknown id gives an
        /// empty data list with Status true.
        /// </summary>
        public Task<GetRoomDetailResModel> getRoomByRoomId(int roomId)
        {
            GetRoomDetailResModel res = new GetRoomDetailResModel();
            List<RoomDetailViewModel> data = new List<RoomDetailViewModel>();

            try
            {
                var rooms = _context.RRooms.Where(x => x.RoomId == roomId).ToList();
                foreach (var x in rooms)
                {
                    RoomDetailViewModel vm = new RoomDetailViewModel();
                    var item = new RoomViewModel();
                    item.RoomId = x.RoomId;
                    item.RoomType = x.RoomType;
                    item.RoomDescription = x.RoomDescription;
                    item.RoomSize = x.RoomSize;
                    item.RoomAddress = x.RoomAddress;
                    item.CheckIn = x.CheckIn;
                    item.CheckOut = x.CheckOut;
                    item.CancelPolicy = x.CancelPolicy;
                    item.RequiredDoc = x.RequiredDoc;
                    item.AgeRestriction = x.AgeRestriction;
                    item.PetsAllowed = x.PetsAllowed;
                    item.SmokingAllowed = x.SmokingAllowed;
                    item.PartyAllowed = x.PartyAllowed;
                    item.IsActive = x.IsActive;
                    item.IsVerified = x.IsVerified;
                    item.IsDeleted = x.IsDeleted;
                    item.CreatedAt = x.CreatedAt;
                    item.ModifiedAt = x.ModifiedAt;
                    item.CreatedBy = x.CreatedBy;
                    item.Franchise = x.Franchise;
                    item.OwnerId = x.OwnerId;
                    item.PricePerNight = x.PricePerNight;
                    // getAddressResModel returns an already completed task, so Result does not
                    // wait. It lists every address of the owner user, not the row named by
                    // RoomAddress. Its Status and Message are not checked; only data is copied.
                    var address = getAddressResModel(x.OwnerId).Result;
                    item.UserAddress = address.data;
                    
                    
                    vm.RoomBasicInfo = item;

                    // The lambda's x is its own parameter (a capacity row) and is matched against
                    // item.RoomId. Only the first matching row is used. If none exists,
                    // RoomCapacity is left unset.
                    var roomCapacity = _context.RRoomCapacities.Where(x => x.RoomId == item.RoomId).FirstOrDefault();
                    if (roomCapacity != null) {
                        RoomCapacityViewModel capacity = new RoomCapacityViewModel();
                        capacity.Infant = roomCapacity.Infant;
                        capacity.RoomId = roomCapacity.RoomId;
                        capacity.Children = roomCapacity.Children;
                        capacity.Adult = roomCapacity.Adult;
                        vm.RoomCapacity = capacity;
                    }

                    // Same first-row rule for the bed and bath details. With no bed row,
                    // RoomBedDetails stays unset.
                    var roomBedAndBath = _context.RRoomBeds.Where(x => x.RoomId == item.RoomId).FirstOrDefault();
                    if (roomBedAndBath != null) {
                        RoomBedViewModel bed = new RoomBedViewModel();
                        bed.BedType = roomBedAndBath.BedType;
                        bed.SingleBed = roomBedAndBath.SingleBed;
                        bed.DoubleBed = roomBedAndBath.DoubleBed;
                        bed.RoomId = roomBedAndBath.RoomId;
                        bed.ExtraBed = roomBedAndBath.ExtraBed;
                        bed.Washroom = roomBedAndBath.Washroom;
                        bed.BabyCot = roomBedAndBath.BabyCot;
                        vm.RoomBedDetails = bed;
                    } 
                    // Nearby places, facilities and gallery are looked up by the roomId argument.
                    // This equals item.RoomId because the outer query matched on it.
                    var nearbyPlaces = _context.RRoomNearbyPlaces.Where(x => x.RoomId == roomId).ToList();
                    var list = new List<RoomNearbyPlaceViewModel>();
                    foreach (var z in nearbyPlaces)
                    {
                        RoomNearbyPlaceViewModel place = new RoomNearbyPlaceViewModel();
                        place.RoomId = z.RoomId;
                        place.NearyId = z.NearyId;
                        place.PlaceName = z.PlaceName;
                        place.Distance = z.Distance;
                        list.Add(place);
                    }
                    // getRoomFacilities is a real async method, so Result blocks until its query
                    // finishes. Only its data is used, so a failure inside it is not turned into a
                    // failure of this response.
                    var facilityAndRules = getRoomFacilities(roomId);
                    vm.RoomFacilities = facilityAndRules.Result.data;

                    var gallery = getRoomGallery(roomId);
                    vm.RoomGalleries = gallery.Result.data;
                    vm.RoomNearbyPlaces = list;
                    

                    data.Add(vm);
                }

                res.Status = true;
                res.data = data;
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
        /// Returns every address of the user, with the country, province, division and city rows
        /// loaded through Include. The ?. accesses leave a name null when the related row is absent
        /// instead of throwing. A user with no addresses gives an empty list with Status true.
        /// </summary>
        public Task<GetAddressResModel> getAddressResModel(int user_id)
        {
            GetAddressResModel res = new GetAddressResModel();
            try
            {
                List<AddressViewModel> addresses = new List<AddressViewModel>();
                var list = _context.UAddresses.Where(x => x.UserId == user_id).Include(x => x.Country)
                                                                            .Include(x => x.Provice)
                                                                            .Include(x => x.Div)
                                                                            .Include(x => x.City).ToList();
                foreach (var item in list)
                {
                    AddressViewModel model = new AddressViewModel();

                    model.AddressId = item.AddressId;
                    model.UserId = item.UserId;
                    model.CountryId = item.CountryId;
                    model.CountryName = item.Country?.Name;
                    model.ProviceId = item.ProviceId;
                    model.ProvinceName = item.Provice?.Name;
                    model.DivId = item.DivId;
                    model.DivName = item.Div?.Name;
                    model.CityId = item.CityId;
                    model.CityName = item.City?.CityName;
                    model.ZipCode = item.ZipCode;
                    model.NearestLandmark = item.NearestLandmark;
                    model.Lat = item.Lat;
                    model.Lng = item.Lng;
                    model.AddressTitle = item.AddressTitle;
                    model.AdressDetail = item.AdressDetail;
                    model.CreatedAt = item.CreatedAt;
                    model.ModifiedAt = item.ModifiedAt;

                    addresses.Add(model);
                }

                res.Status = true;
                res.data = addresses;
                res.Message = "Address saved successfully";
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// Returns the room's facilities grouped by category. Rows are loaded with their category
        /// and catalog facility, then grouped in memory after ToListAsync. Example: link rows (cat
        /// 1, facility A), (cat 1, facility B) and (cat 2, facility C) give two entries: cat 1 with
        /// two facilities and cat 2 with one.
        /// </summary>
        public async Task<GetRoomFacilitiesResModel> getRoomFacilities(int roomId)
        {
            GetRoomFacilitiesResModel res = new GetRoomFacilitiesResModel();
            List<CategoryWithFacilitiesViewModel> list = new List<CategoryWithFacilitiesViewModel>();
            try
            {
                // Each group's category fields come from its first row, since every row in a group
                // shares the same CatId. FacilityId is filled from the link row's Id, not the
                // catalog FacilityId, so it is the value delFacility and
                // updateFacilityAdditionalCharges pass to Find.
                list = (await _context.RRoomFacilities
                .Where(x => x.RoomId == roomId)
                .Include(x => x.Cat)
                .Include(x => x.Facility)
                .ToListAsync())
                .GroupBy(f => f.CatId)
                .Select(group => new CategoryWithFacilitiesViewModel
                {
                    CatId = group.Key,
                    FacilityType = group.FirstOrDefault()?.Cat?.FacilityType,
                    FacilityTypeId = group.FirstOrDefault()?.Cat?.FacilityTypeId,
                    TypeIcon = group.FirstOrDefault()?.Cat?.TypeIcon,
                    IsActive = group.FirstOrDefault()?.Cat?.IsActive ?? false,
                    Facilities = group.Select(f => new FacilityViewModel
                    {
                        FacilityId = f.Id,
                        Facility = f.Facility?.Facility,
                        Icon = f.Facility?.Icon,
                        AdditionalCharges = f.AdditionalCharges
                    }).ToList()
                })
                .ToList();
                res.Status = true;
                res.data = list;


            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// Same nearby place mapping as getRoomByRoomId, for this room alone. An unknown room gives
        /// an empty list with Status true.
        /// </summary>
        public Task<GetRoomNearbyPlacesResModel> getRoomNearbyPlaces(int roomId)
        {
            GetRoomNearbyPlacesResModel res = new GetRoomNearbyPlacesResModel();
            try
            {
                var nearbyPlaces = _context.RRoomNearbyPlaces.Where(x => x.RoomId == roomId).ToList();
                var list = new List<RoomNearbyPlaceViewModel>();
                foreach (var x in nearbyPlaces)
                {
                    RoomNearbyPlaceViewModel place = new RoomNearbyPlaceViewModel();
                    place.RoomId = x.RoomId;
                    place.NearyId = x.NearyId;
                    place.PlaceName = x.PlaceName;
                    place.Distance = x.Distance;
                    list.Add(place);
                }
                res.Status = true;
                res.data = list;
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
        /// Lists the catalog facilities in category catId that the room does not have yet. Example:
        /// the category's catalog holds FacIds 1, 2, 3 and 4, and the room is already linked to 2
        /// and 4 in that category, so the result is 1 and 3. Here FacilityId is the catalog FacId,
        /// the value AddRoomRemaingFacilitiesByCat expects in req.Facilities.
        /// </summary>
        public async Task<GetRoomRemainingFacilitiesResModel> getRoomRemainingFacilitiesByCat(int roomId, int catId)
        {
            GetRoomRemainingFacilitiesResModel res = new GetRoomRemainingFacilitiesResModel();
            var response = new List<FacilityViewModel>();
            try
            {
                var existingFacilityIds = await _context.RRoomFacilities
                .Where(x => x.RoomId == roomId && x.CatId == catId)
                .Select(x => x.FacilityId)
                .ToListAsync();

                foreach (var f in await _context.SCommonFacilities.Where(f => f.CatId == catId).ToListAsync())
                {
                    // Only links inside this category count as existing. A link to the same FacId
                    // stored under another CatId does not hide it here.
                    if (!existingFacilityIds.Contains(f.FacId))
                    {
                        FacilityViewModel item = new FacilityViewModel();
                        item.FacilityId = f.FacId;
                        item.Facility = f.Facility;
                        item.Icon = f.Icon;
                        item.AdditionalCharges = false;
                        response.Add(item);
                    }
                }

                res.Status= true;
                res.data = response;

            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// req.FacilityId is the RRoomFacility link row key, as returned by getRoomFacilities. Only
        /// AdditionalCharges changes, and ExtraMessage returns the room id.
        /// </summary>
        public Task<BaseResponseModel> updateFacilityAdditionalCharges(UpdateFacChargesReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.RRoomFacilities.Find(req.FacilityId);
                if (obj != null)
                {                  
                    obj.AdditionalCharges = req.AdditionalCharges;
                    _context.SaveChanges();
                    res.Status = true;
                    res.Message = "Room Facility updated successfully";
                    res.ExtraMessage = obj.RoomId.ToString();
                }
                else
                {
                    res.Status = false;
                    res.Message = "Facility not found";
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
        /// Points the room at a different address id and updates ModifiedAt. A missing room is not
        /// reported: Status is true either way.
        /// </summary>
        public Task<BaseResponseModel> updateRoomAddress(int roomId, int addressId, int updatedby)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.RRooms.Find(roomId);
                if (obj != null)
                {
                    obj.RoomAddress = addressId;
                    obj.ModifiedAt = DateTime.Now;
                    _context.SaveChanges();
                }
                res.Status = true;
                res.Message = "Room address updated successfully";
                res.ExtraMessage = "";
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// Changes only type, description, size and price; the other fields keep their values. The
        /// price and size set here are the values updateRoomStatus checks against its minimums of
        /// 1000 and 50. Status is true even when no room has req.RoomId.
        /// </summary>
        public Task<BaseResponseModel> updateRoomBasicInfo(RoomBasicInfoUpdateReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.RRooms.Find(req.RoomId);
                if (obj != null)
                {
                    obj.RoomType = req.RoomType;
                    obj.RoomDescription = req.RoomDescription;
                    obj.RoomSize = req.RoomSize;
                    obj.PricePerNight = req.PricePerNight;
                    obj.ModifiedAt = DateTime.Now;
                    _context.SaveChanges();
                }
                res.Status = true;
                res.Message = "Room updated successfully";
                res.ExtraMessage = "";
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// Find looks up the capacity row by its primary key, using the value of req.RoomId. Status
        /// is true whether or not a row was found.
        /// </summary>
        public Task<BaseResponseModel> updateRoomCapacity(RoomCapacityViewModel req)
        {
            BaseResponseModel res= new BaseResponseModel();
            try
            {
                var obj = _context.RRoomCapacities.Find(req.RoomId);
                if (obj != null) {
                    obj.Adult = req.Adult;
                    obj.Children = req.Children;
                    obj.Infant = req.Infant;
                    _context.SaveChanges();
                }
                res.Status = true;
                res.Message = "Room updated successfully";
                res.ExtraMessage = "";
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// Bed row lookup works the same way as in updateRoomCapacity: Find is given req.RoomId,
        /// and a missing row still gives Status true.
        /// </summary>
        public Task<Common.Entities.ResModel.BaseResponseModel> updateRoomBedAndBath(RoomBedViewModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.RRoomBeds.Find(req.RoomId);
                if (obj != null) {
                    obj.BedType = req.BedType;
                    obj.DoubleBed = req.DoubleBed;
                    obj.SingleBed = req.SingleBed;
                    obj.Washroom = req.Washroom;
                    obj.ExtraBed = req.ExtraBed;
                    obj.BabyCot = req.BabyCot;
                    _context.SaveChanges();
                }
                res.Status = true;
                res.Message = "Room updated successfully";
                res.ExtraMessage = "";
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// Rewrites all eight policy fields from the request. Unlike updateRoomBasicInfo it does
        /// not update ModifiedAt. A missing room still gives Status true.
        /// </summary>
        public Task<BaseResponseModel> updateRoomPolicy(RoomPolicyUpdateReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.RRooms.Find(req.RoomId);
                if (obj != null)
                {
                    obj.CheckIn = req.CheckIn;
                    obj.CheckOut = req.CheckOut;
                    obj.CancelPolicy = req.CancelPolicy;
                    obj.AgeRestriction = req.AgeRestriction;
                    obj.RequiredDoc = req.RequiredDoc;
                    obj.PetsAllowed = req.PetsAllowed;
                    obj.PartyAllowed = req.PartyAllowed;
                    obj.SmokingAllowed = req.SmokingAllowed;
                    _context.SaveChanges();
                }
                res.Status = true;
                res.Message = "Room updated successfully";
                res.ExtraMessage = "";
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// Turns a room's listing on or off. status is the requested on/off value, and isActived
        /// picks the path: true is the owner submitting or withdrawing, false is the verifier
        /// approving or rejecting. Turning on must first pass five checks, in the order written,
        /// and only the first one that fails is reported. For an unknown roomId nothing is set on
        /// res.
        /// </summary>
        public Task<BaseResponseModel> updateRoomStatus(int roomId, bool status, bool isActived)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.RRooms.Find(roomId);
                if (obj != null) 
                {
                    // The three counts are read on every call, but they only matter when status is
                    // true.
                    var nearbyCount = _context.RRoomNearbyPlaces.Where(x => x.RoomId == roomId).Count(); 
                    var facilityCount = _context.RRoomFacilities.Where (x => x.RoomId == roomId).Count();  
                    var galleryCount = _context.RRoomGalleries.Where(x => x.RoomId == roomId).Count();
                    // Trace: status true, price 1200 and size 40 fails the second check with the
                    // room size message. With size 60 and no nearby places, the third check fails
                    // instead. When status is false none of these checks apply, so switching off
                    // always reaches the else branch below.
                    if (status && obj.PricePerNight < 1000)
                    {
                        res.Status = false;
                        res.Message = "Min price should be 1000 per night.";
                    }
                    else if (status && obj.RoomSize < 50)
                    {
                        res.Status = false;
                        res.Message = "Min room size should be 50 sq feet.";
                    }
                    else if (status && nearbyCount < 1)
                    {
                        res.Status = false;
                        res.Message = "Please add min 1 nearby place.";
                    }
                    else if (status && facilityCount < 5)
                    {
                        res.Status = false;
                        res.Message = "Please add min 5 amenities.";
                    }
                    else if (status && galleryCount < 3)
                    {
                        res.Status = false;
                        res.Message = "Please add min 3 pictures.";
                    }
                    else
                    {
                        // Owner path: submitting sets IsActive and clears IsVerified, which puts
                        // the room in getRoomForFranchiseVerfication's list. Withdrawing clears
                        // both flags.
                        if (isActived)
                        {
                            if (status)
                            {
                                obj.IsActive = true;
                                obj.IsVerified = false;
                            }
                            else
                            {
                                obj.IsActive = false;
                                obj.IsVerified = false;
                            }
                        }
                        else
                        {
                            if (status)
                            {
                                // Verifier path: a room can be verified only after the owner has
                                // submitted it (IsActive true). Otherwise the call returns early
                                // and saves nothing.
                                if (obj.IsActive)
                                {
                                    obj.IsActive = true;
                                    obj.IsVerified = true;
                                }
                                else
                                {
                                    res.Status = false;
                                    res.Message = "This room is not submitted for verfication. Please ask the owner to submit for verfication.";
                                    return Task.FromResult(res);
                                }
                            }
                            else
                            {
                                // Rejecting clears both flags, which also takes the room out of
                                // the verification list.
                                obj.IsActive = false;
                                obj.IsVerified = false;
                            }
                        }
                        // A single save writes whichever flag pair the branches above chose.
                        _context.SaveChanges();
                        res.Status = true;
                        res.Message = "Room updated successfully";
                        res.ExtraMessage = "";
                    }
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
        /// Records a file that is already stored as a gallery row for the room, active from the
        /// start. updateRoomStatus needs at least three such rows before the room can be switched
        /// on.
        /// </summary>
        public Task<BaseResponseModel> AddRoomGallery(string filePath,string caption, string filetype,int room_id)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = new RRoomGallery();
                obj.RoomId = room_id;
                obj.FileType = filetype;
                obj.Filepath = filePath;
                obj.Caption = caption;
                obj.IsActive = true;

                _context.RRoomGalleries.Add(obj);
                _context.SaveChanges();

                res.Status = true;
                res.Message = "Room gallery saved successfully";
                res.ExtraMessage = "";
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }
        /// <summary>
        /// Removes a gallery row by its Id. For an unknown Id, Find returns null and Remove then
        /// throws, which the catch reports as Status false.
        /// </summary>
        public Task<BaseResponseModel> delRoomGallery(int Id, int user_id)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var file = _context.RRoomGalleries.Find(Id);
                _context.RRoomGalleries.Remove(file);
                _context.SaveChanges();

                res.Status = true;
                res.Message = "File deleted successfully";
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        /// <summary>
        /// Lists every gallery row of the room as FileViewModel items, without filtering on
        /// IsActive. A room with no pictures gives an empty list with Status true.
        /// </summary>
        public Task<GetMerchantGalleryResModel> getRoomGallery(int room_id)
        {
            GetMerchantGalleryResModel res = new GetMerchantGalleryResModel();
            try
            {
                List<Common.Models.Dtos.Utils.FileViewModel> list = new List<Common.Models.Dtos.Utils.FileViewModel>();
                var files = _context.RRoomGalleries.Where(x => x.RoomId == room_id).ToList();
                foreach (var f in files)
                {
                    Common.Models.Dtos.Utils.FileViewModel item = new Common.Models.Dtos.Utils.FileViewModel();
                    item.Id = f.Id;
                    item.Filepath = f.Filepath;
                    item.Caption = f.Caption;
                    item.FileType = f.FileType;

                    list.Add(item);
                }

                res.Status = true;
                res.data = list;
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
        /// Lists the rooms waiting for verification under one franchise: not deleted, Franchise
        /// equal to req.ownedBy, active and not yet verified. This is the state updateRoomStatus
        /// leaves after an owner submits. Owner is loaded with Include to fill OwnerName.
        /// </summary>
        public Task<GetRoomResModel> getRoomForFranchiseVerfication(GetRoomsReqModel req)
        {
            GetRoomResModel res = new GetRoomResModel();
            try
            {
                var rooms = _context.RRooms.Where(x => x.IsDeleted == false && x.Franchise == req.ownedBy && x.IsActive == true && x.IsVerified == false).Include(x => x.Owner).ToList();
                var list = new List<RoomViewModel>();
                foreach (var x in rooms)
                {
                    var item = new RoomViewModel();
                    item.RoomId = x.RoomId;
                    item.RoomType = x.RoomType;
                    item.RoomDescription = x.RoomDescription;
                    item.RoomSize = x.RoomSize;
                    item.RoomAddress = x.RoomAddress;
                    item.CheckIn = x.CheckIn;
                    item.CheckOut = x.CheckOut;
                    item.CancelPolicy = x.CancelPolicy;
                    item.RequiredDoc = x.RequiredDoc;
                    item.AgeRestriction = x.AgeRestriction;
                    item.PetsAllowed = x.PetsAllowed;
                    item.SmokingAllowed = x.SmokingAllowed;
                    item.PartyAllowed = x.PartyAllowed;
                    item.IsActive = x.IsActive;
                    item.IsVerified = x.IsVerified;
                    item.IsDeleted = x.IsDeleted;
                    item.CreatedAt = x.CreatedAt;
                    item.ModifiedAt = x.ModifiedAt;
                    item.CreatedBy = x.CreatedBy;
                    item.OwnerId = x.OwnerId;
                    item.Franchise = x.Franchise;
                    item.PricePerNight = x.PricePerNight;
                    item.OwnerName = x.Owner.Name;
                    // The creator's name comes from a separate Find for each room. If CreatedBy
                    // matches no user, Find returns null, the name access throws, and the whole
                    // list call reports Status false.
                    item.CreatedByName = _context.UUsers.Find(x.CreatedBy).Name;
                    list.Add(item);
                }

                res.Status = true;
                res.data = list;
                res.Message = "successfully";
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

    }
}
