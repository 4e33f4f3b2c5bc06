/*
 * Stores and reads rental vehicles and their linked rows through the shared Entity Framework
 * context: service cities, facilities by category, gallery pictures, inspections and inspection
 * images. Most public methods do their work synchronously, commit with SaveChanges and return a
 * finished task whose response model carries Status and Message; exceptions in those methods are
 * caught and their text is returned instead of being thrown. A vehicle starts inactive and
 * unverified, and updateVehicleStatus moves it through owner submission and franchise verification
 * before it appears in the listings. Reads go through vehiclesWithNames or listedVehicles, then
 * getVehiclesResModel for counting, ordering and paging, then toVehicleDataModel for mapping.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models;
using BookingApp.Common.Models.Dtos.Room;
using BookingApp.Common.Models.Dtos.Utils;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ReqModels.Vehicle;
using BookingApp.Common.Models.ResModels.Room;
using BookingApp.Common.Models.ResModels.Vehicle;
using BookingApp.Data.Contracts;
using BookingApp.Data.DatabaseContexts;
using BookingApp.Data.Entities;
using BookingApp.Repositories.Repositories;
using Microsoft.EntityFrameworkCore;

namespace BookingApp.Data.Repositories
{
    /// <summary>
    /// Vehicles with their service cities, facilities, gallery, inspections and inspection images.
    /// Listed vehicles (featured, search, cities by flag 2) are active, verified and not deleted.
    /// </summary>
    public class VehicleRepository : IVehicleRepository
    {
        /// <summary>
        /// One context serves every method, so entities that an earlier call added or found stay
        /// tracked here and are saved by the next SaveChanges on it.
        /// </summary>
        private readonly BookingAppContext _context;
        /// <summary>
        /// Used only for removal by id of city, facility, gallery, inspection and inspection image
        /// rows.
        /// </summary>
        private CommonRepository _commonRepository;

        public VehicleRepository(BookingAppContext context, CommonRepository common)
        {
            _context = context;
            _commonRepository = common;
        }

        /// <summary>
        /// Runs synchronously and returns a completed task; a failure surfaces as Status false with
        /// the exception text, never as a thrown exception.
        /// </summary>
        public Task<BaseResponseModel> createVehicle(VehicleDataModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                VVehicle vehicle = new VVehicle();
                // The shared fields go first, so ModifiedAt is set on creation as well as
                // CreatedAt.
                setVehicleFields(vehicle, req);
                vehicle.OwnerId = req.OwnerId;
                vehicle.Franchise = req.Franchise;
                vehicle.CreatedBy = req.CreatedBy;
                // A new vehicle is hidden: listedVehicles needs both flags true, which only
                // updateVehicleStatus can set.
                vehicle.IsActive = false;
                vehicle.IsVerified = false;
                vehicle.IsDeleted = false;
                vehicle.CreatedAt = DateTime.Now;

                _context.VVehicles.Add(vehicle);
                _context.SaveChanges();

                res.Status = true;
                res.Message = "Vehicle created successfully";
                // The key is read after SaveChanges, when a store-generated id has been filled in;
                // the caller gets it as a string to link cities, facilities and files.
                res.ExtraMessage = vehicle.VehicleId.ToString();
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        public Task<BaseResponseModel> updateVehicle(VehicleDataModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.VVehicles.Find(req.VehicleId);
                if (obj != null)
                {
                    // Update leaves owner, franchise, creator and the three status flags as they
                    // were.
                    setVehicleFields(obj, req);
                    _context.SaveChanges();
                    res.Status = true;
                    res.Message = "Vehicle updated successfully";
                    res.ExtraMessage = obj.VehicleId.ToString();
                }
                else
                {
                    res.Status = false;
                    res.Message = "Vehicle not found";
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
        private void setVehicleFields(VVehicle vehicle, VehicleDataModel req)
        {
            vehicle.Title = req.Title;
            vehicle.Make = req.Make;
            vehicle.Model = req.Model;
            vehicle.VehicleType = req.VehicleType;
            vehicle.Year = req.Year;
            vehicle.Seats = req.Seats;
            vehicle.PricePerDay = req.PricePerDay;
            vehicle.Description = req.Description;
            vehicle.ModifiedAt = DateTime.Now;
        }

        /// <summary>
        /// A soft delete: the row and its linked rows remain, and the owner, franchise and listing
        /// queries drop it through their IsDeleted filter.
        /// </summary>
        public Task<BaseResponseModel> delVehicle(int vehicleId)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.VVehicles.Find(vehicleId);
                if (obj != null)
                {
                    obj.IsDeleted = true;
                    obj.ModifiedAt = DateTime.Now;
                    _context.SaveChanges();
                    res.Status = true;
                    res.Message = "Vehicle deleted successfully";
                    res.ExtraMessage = obj.VehicleId.ToString();
                }
                else
                {
                    res.Status = false;
                    res.Message = "Vehicle not found";
                }
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        public Task<BaseResponseModel> addVehicleCities(AddVehicleCitiesReqModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                // One link row per city id, with no check against rows already linked, so a
                // repeated id adds another row; an empty list saves nothing and still reports
                // success.
                foreach (var cityId in req.Cities)
                {
                    VVehicleCity city = new VVehicleCity();
                    city.VehicleId = req.VehicleId;
                    city.CityId = cityId;
                    _context.VVehicleCities.Add(city);
                }
                // All rows are written by a single SaveChanges, after the loop has added them.
                _context.SaveChanges();
                res.Status = true;
                res.Message = "Vehicle cities saved successfully";
                res.ExtraMessage = req.VehicleId.ToString();
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        public Task<BaseResponseModel> delVehicleCity(int id)
        {
            return _commonRepository.removeById(_context.VVehicleCities, id, "Vehicle city deleted successfully", "Record not found");
        }

        /// <summary>
        /// Lists the category's common facilities not yet attached to the vehicle; for example, if
        /// the category holds facilities 1, 2 and 3 and the vehicle has 2, the result is 1 and 3.
        /// </summary>
        public Task<GetRoomRemainingFacilitiesResModel> getVehicalRemainingFacilitiesByCat(int vehicalId, int catId)
        {
            GetRoomRemainingFacilitiesResModel res = new GetRoomRemainingFacilitiesResModel();
            try
            {
                // Left as an unexecuted query, so the Contains below becomes a subquery inside the
                // one SQL statement rather than a second round trip.
                var existingFacilityIds = _context.VVehicleFacilities
                    .Where(x => x.VehicleId == vehicalId && x.CatId == catId)
                    .Select(x => x.FacilityId);

                foreach (var f in _context.SCommonFacilities.Where(f => f.CatId == catId && !existingFacilityIds.Contains(f.FacId)).ToList())
                {
                    FacilityViewModel item = new FacilityViewModel();
                    item.FacilityId = f.FacId;
                    item.Facility = f.Facility;
                    item.Icon = f.Icon;
                    // The flag is always false here; nothing in this repository sets it true.
                    item.AdditionalCharges = false;
                    res.data.Add(item);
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
        /// Meant to receive ids picked from getVehicalRemainingFacilitiesByCat; each id becomes a
        /// link row tagged with the request's category, with no duplicate check.
        /// </summary>
        public Task<BaseResponseModel> AddVehicleRemaingFacilitiesByCat(AddRemainingVehicleFacByCat req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                foreach (var facility in req.Facilities)
                {
                    VVehicleFacility fac = new VVehicleFacility();
                    fac.VehicleId = req.VehicleId;
                    fac.FacilityId = facility;
                    fac.CatId = req.CatId;
                    _context.VVehicleFacilities.Add(fac);
                }
                _context.SaveChanges();
                res.Status = true;
                res.Message = "Vehicle facilities updated successfully";
                res.ExtraMessage = "";
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        public Task<BaseResponseModel> delVehicleFacility(int facilityId)
        {
            return _commonRepository.removeById(_context.VVehicleFacilities, facilityId, "Facility deleted successfully", "Record not found");
        }

        /// <summary>
        /// Gallery pictures and inspection images share one save path and differ only in the table
        /// and the success message.
        /// </summary>
        public Task<BaseResponseModel> AddVehicleGallery(string filePath, string caption, string filetype, int vehicleId)
        {
            return addVehicleFile(_context.VVehicleGalleries, filePath, caption, filetype, vehicleId, "Vehicle gallery saved successfully");
        }

        public Task<BaseResponseModel> delVehicleGallery(int galleryId)
        {
            return _commonRepository.removeById(_context.VVehicleGalleries, galleryId, "File deleted successfully", "Record not found");
        }

        public Task<GetVehicleGalleryResModel> getVehicleGallery(int vehicleId)
        {
            GetVehicleGalleryResModel res = new GetVehicleGalleryResModel();
            // The lambda captures res and assigns its data list, because vehicleFiles only knows
            // TRes as a BaseResponseModel and cannot reach data itself.
            return vehicleFiles(res, _context.VVehicleGalleries, vehicleId, files => res.data = files);
        }

        public Task<BaseResponseModel> AddVehicleInspection(VehicleInspectionDataModel req)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                VVehicleInspection obj = new VVehicleInspection();
                obj.VehicleId = req.VehicleId;
                obj.InspectionDate = req.InspectionDate;
                obj.Title = req.Title;
                obj.Remarks = req.Remarks;

                _context.VVehicleInspections.Add(obj);
                _context.SaveChanges();

                res.Status = true;
                res.Message = "Vehicle inspection saved successfully";
                res.ExtraMessage = obj.Id.ToString();
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        public Task<BaseResponseModel> DelVehicleInspection(int id)
        {
            return _commonRepository.removeById(_context.VVehicleInspections, id, "Vehicle inspection deleted successfully", "Record not found");
        }

        public Task<BaseResponseModel> AddVehicleInspectionImage(string filePath, string caption, string filetype, int vehicleId)
        {
            // Inspection images are tied to the vehicle id, not to a single inspection record.
            return addVehicleFile(_context.VVehicleInspectionImages, filePath, caption, filetype, vehicleId, "Vehicle inspection image saved successfully");
        }

        public Task<BaseResponseModel> delVehicleInspectionImage(int id)
        {
            return _commonRepository.removeById(_context.VVehicleInspectionImages, id, "File deleted successfully", "Record not found");
        }

        public Task<GetVehicleInspectionImagesResModel> getVehicleInspectionImages(int vehicleId)
        {
            GetVehicleInspectionImagesResModel res = new GetVehicleInspectionImagesResModel();
            return vehicleFiles(res, _context.VVehicleInspectionImages, vehicleId, files => res.data = files);
        }

        /// <summary>
        /// Saves a gallery picture or an inspection image of the vehicle.
        /// </summary>
        private Task<BaseResponseModel> addVehicleFile<TFile>(DbSet<TFile> rows, string filePath, string caption, string filetype, int vehicleId, string message) where TFile : class, IVehicleFile, new()
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                // The new() constraint lets the generic method construct the row, and IVehicleFile
                // exposes the properties set on it.
                var obj = new TFile();
                obj.VehicleId = vehicleId;
                obj.FileType = filetype;
                obj.Filepath = filePath;
                obj.Caption = caption;
                // Files are saved as active; the reads in this repository do not filter on this
                // flag.
                obj.IsActive = true;

                rows.Add(obj);
                _context.SaveChanges();

                res.Status = true;
                res.Message = message;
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
        /// The vehicle's gallery pictures or inspection images, handed to setData.
        /// </summary>
        private Task<TRes> vehicleFiles<TRes, TFile>(TRes res, DbSet<TFile> rows, int vehicleId, Action<List<FileViewModel>> setData) where TRes : BaseResponseModel where TFile : class, IVehicleFile
        {
            try
            {
                // ToList runs the query first, so the mapping through toFileViewModel happens in
                // memory over the loaded rows.
                setData(rows.Where(x => x.VehicleId == vehicleId).ToList()
                    .Select(f => toFileViewModel(f.Id, f.Filepath, f.Caption, f.FileType)).ToList());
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
        /// The owner submits with isActivated true (status true) or withdraws (status false); the
        /// franchise verifies with isActivated false, refused while the vehicle is not submitted,
        /// or rejects with status false.
        /// </summary>
        public Task<BaseResponseModel> updateVehicleStatus(int vehicleId, bool status, bool isActivated)
        {
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = _context.VVehicles.Find(vehicleId);
                if (obj == null)
                {
                    res.Status = false;
                    res.Message = "Vehicle not found";
                }
                else if (!isActivated && status && !obj.IsActive)
                {
                    // A franchise verification (isActivated false, status true) is refused while
                    // the owner has not submitted, that is while IsActive is false.
                    res.Status = false;
                    res.Message = "This vehicle is not submitted for verfication. Please ask the owner to submit for verfication.";
                }
                else
                {
                    // Outcomes: owner submit (true, true) gives active and unverified; owner
                    // withdraw (false, true) gives inactive and unverified; franchise verify
                    // (true, false) gives active and verified; franchise reject (false, false)
                    // gives inactive and unverified, so the owner must submit again.
                    obj.IsActive = status;
                    obj.IsVerified = status && !isActivated;
                    obj.ModifiedAt = DateTime.Now;
                    _context.SaveChanges();
                    res.Status = true;
                    res.Message = "Vehicle updated successfully";
                    res.ExtraMessage = "";
                }
            }
            catch (Exception ex)
            {
                res.Status = false;
                res.Message = ex.Message;
            }
            return Task.FromResult(res);
        }

        public Task<GetVehiclesResModel> getVehiclesByOwner(GetRoomsReqModel req)
        {
            // The request's ownedBy is matched as the owner id; with no page, every match is
            // returned and totalCount equals the number of items.
            return getVehiclesResModel(new GetVehiclesResModel(),
                vehiclesWithNames().Where(x => x.IsDeleted == false && x.OwnerId == req.ownedBy), null, false);
        }

        public Task<GetVehiclesResModel> getVehiclesForFranchiseVerification(GetRoomsReqModel req)
        {
            // The franchise queue: vehicles its owners have submitted (active) that are still
            // unverified.
            return getVehiclesResModel(new GetVehiclesResModel(),
                vehiclesWithNames().Where(x => x.IsDeleted == false && x.Franchise == req.ownedBy && x.IsActive == true && x.IsVerified == false), null, false);
        }

        public Task<GetVehiclesResModel> getVehicleByVehicleId(int vehicleId)
        {
            // No status or IsDeleted filter, so any vehicle can be fetched by id; facilities are
            // included twice to load both their category and their common facility.
            var vehicles = vehiclesWithNames().Where(x => x.VehicleId == vehicleId)
                .Include(x => x.VVehicleCities).ThenInclude(x => x.City)
                .Include(x => x.VVehicleFacilities).ThenInclude(x => x.Cat)
                .Include(x => x.VVehicleFacilities).ThenInclude(x => x.Facility)
                .Include(x => x.VVehicleGalleries)
                .Include(x => x.VVehicleInspections)
                .AsSplitQuery();
            return getVehiclesResModel(new GetVehiclesResModel(), vehicles, null, true);
        }

        public Task<GetFeaturedVehiclesResModel> getFeaturedVehicles(PageBaseReqModel req)
        {
            // Featured vehicles are simply all listed vehicles, newest first, paged by the
            // request.
            return getVehiclesResModel(new GetFeaturedVehiclesResModel(), listedVehicles(), req, false);
        }

        /// <summary>
        /// Listed vehicles serving cityId when one is given, whose title, make, model, type or
        /// description contains search when one is given.
        /// </summary>
        public Task<GetVehiclesResModel> getVehicles(GetStaysReqModel req)
        {
            var vehicles = listedVehicles();
            if (req.cityId != null)
            {
                // Keeps a vehicle if any of its city links matches; the filter is skipped when
                // cityId is null.
                vehicles = vehicles.Where(x => x.VVehicleCities.Any(c => c.CityId == req.cityId));
            }
            if (!string.IsNullOrWhiteSpace(req.search))
            {
                // The term is trimmed, and a blank or whitespace-only search adds no filter; the
                // null-forgiving operators below only silence compiler warnings and add no runtime
                // check.
                var search = req.search.Trim();
                vehicles = vehicles.Where(x => x.Title!.Contains(search) || x.Make!.Contains(search) || x.Model!.Contains(search)
                    || x.VehicleType!.Contains(search) || x.Description!.Contains(search));
            }
            return getVehiclesResModel(new GetVehiclesResModel(), vehicles, req, false);
        }

        private IQueryable<VVehicle> vehiclesWithNames()
        {
            // Owner and Creator are loaded so toVehicleDataModel can fill the owner and creator
            // names; its null-conditional reads tolerate a missing user.
            return _context.VVehicles.Include(x => x.Owner).Include(x => x.Creator);
        }

        private IQueryable<VVehicle> listedVehicles()
        {
            return vehiclesWithNames().Where(x => x.IsActive == true && x.IsVerified == true && x.IsDeleted == false);
        }

        /// <summary>
        /// Fills res with the vehicles, newest first, one page of them when page is given; totalCount
        /// counts them all. With detail, each carries its cities, facilities, gallery and inspections.
        /// </summary>
        private Task<T> getVehiclesResModel<T>(T res, IQueryable<VVehicle> vehicles, PageBaseReqModel? page, bool detail) where T : GetVehiclesResModel
        {
            try
            {
                // Counted before paging, so totalCount is every match; with 45 matches, pageNo 3
                // and pageSize 20, Skip is (3 - 1) * 20 = 40 and the page holds the last 5 while
                // totalCount stays 45.
                res.totalCount = vehicles.Count();
                // VehicleId breaks ties between equal CreatedAt values, giving a stable order so
                // pages do not overlap or skip rows.
                vehicles = vehicles.OrderByDescending(x => x.CreatedAt).ThenByDescending(x => x.VehicleId);
                if (page != null)
                {
                    res.pageNo = page.pageNo;
                    res.pageSize = page.pageSize;
                    // pageNo is treated as starting at 1; pageNo 1 skips nothing.
                    vehicles = vehicles.Skip((page.pageNo - 1) * page.pageSize).Take(page.pageSize);
                }
                // The query runs here, once; each row is then mapped in memory.
                foreach (var x in vehicles.ToList())
                {
                    res.data.Add(toVehicleDataModel(x, detail));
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

        private VehicleDataModel toVehicleDataModel(VVehicle x, bool detail)
        {
            var item = new VehicleDataModel();
            item.VehicleId = x.VehicleId;
            item.Title = x.Title;
            item.Make = x.Make;
            item.Model = x.Model;
            item.VehicleType = x.VehicleType;
            item.Year = x.Year;
            item.Seats = x.Seats;
            item.PricePerDay = x.PricePerDay;
            item.Description = x.Description;
            item.OwnerId = x.OwnerId;
            item.OwnerName = x.Owner?.Name;
            item.Franchise = x.Franchise;
            item.CreatedBy = x.CreatedBy;
            item.CreatedByName = x.Creator?.Name;
            item.IsActive = x.IsActive;
            item.IsVerified = x.IsVerified;
            item.IsDeleted = x.IsDeleted;
            item.CreatedAt = x.CreatedAt;
            item.ModifiedAt = x.ModifiedAt;
            // Without detail the cities, facilities, gallery and inspections keep whatever
            // defaults VehicleDataModel gives them, and those collections were not loaded by the
            // list queries.
            if (detail)
            {
                item.Cities = x.VVehicleCities.Select(c => new VehicleCityDataModel
                {
                    Id = c.Id,
                    VehicleId = c.VehicleId,
                    CityId = c.CityId,
                    CityName = c.City?.CityName
                }).ToList();
                // Link rows are grouped by category, and the category fields come from the group's
                // first row since every row in a group shares that category.
                item.Facilities = x.VVehicleFacilities.GroupBy(f => f.CatId).Select(group => new CategoryWithFacilitiesViewModel
                {
                    CatId = group.Key,
                    FacilityType = group.First().Cat?.FacilityType,
                    FacilityTypeId = group.First().Cat?.FacilityTypeId,
                    TypeIcon = group.First().Cat?.TypeIcon,
                    IsActive = group.First().Cat?.IsActive ?? false,
                    Facilities = group.Select(f => new FacilityViewModel
                    {
                        FacilityId = f.Id,
                        Facility = f.Facility?.Facility,
                        Icon = f.Facility?.Icon,
                        AdditionalCharges = false
                    }).ToList()
                }).ToList();
                item.Gallery = x.VVehicleGalleries.Select(f => toFileViewModel(f.Id, f.Filepath, f.Caption, f.FileType)).ToList();
                // Inspections are returned oldest first by inspection date.
                item.Inspections = x.VVehicleInspections.OrderBy(i => i.InspectionDate).Select(i => new VehicleInspectionDataModel
                {
                    Id = i.Id,
                    VehicleId = i.VehicleId,
                    InspectionDate = i.InspectionDate,
                    Title = i.Title,
                    Remarks = i.Remarks
                }).ToList();
            }
            return item;
        }

        /// <summary>
        /// Shared by the gallery and inspection image lists and by the detailed vehicle view, so
        /// all three return files in the same shape.
        /// </summary>
        private static FileViewModel toFileViewModel(int id, string filepath, string? caption, string fileType)
        {
            FileViewModel item = new FileViewModel();
            item.Id = id;
            item.Filepath = filepath;
            item.Caption = caption;
            item.FileType = fileType;
            return item;
        }
    }
}
