/*
 * Implements vehicle operations by forwarding each call unchanged to the injected vehicle
 * repository and returning its task unawaited. The calls cover create and update through one data
 * model, service cities, facilities, gallery items, inspections with their images, and status.
 * Listings go by owner, for franchise verification, featured and searched. Several members reuse
 * room and stay request or result types, so changes to those shared models affect vehicles too.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ReqModels.Vehicle;
using BookingApp.Common.Models.ResModels.Room;
using BookingApp.Common.Models.ResModels.Vehicle;
using BookingApp.Data.Contracts;
using BookingApp.Services.Contracts;

namespace BookingApp.Services.Services
{
    public class VehicleService : IVehicleService
    {
        /// <summary>
        /// Set once in the constructor; every method reads it, and the class holds no other state.
        /// </summary>
        private IVehicleRepository _repository;

        public VehicleService(IVehicleRepository vehicleRepository)
        {
            _repository = vehicleRepository;
        }

        /// <summary>
        /// Create and update share VehicleDataModel and differ only in the repository method they
        /// reach.
        /// </summary>
        public Task<BaseResponseModel> createVehicle(VehicleDataModel req)
        {
            return _repository.createVehicle(req);
        }

        public Task<GetVehiclesResModel> getVehiclesByOwner(GetRoomsReqModel req)
        {
            return _repository.getVehiclesByOwner(req);
        }

        public Task<GetVehiclesResModel> getVehicleByVehicleId(int vehicleId)
        {
            return _repository.getVehicleByVehicleId(vehicleId);
        }

        public Task<BaseResponseModel> updateVehicle(VehicleDataModel req)
        {
            return _repository.updateVehicle(req);
        }

        /// <summary>
        /// Cities are added in bulk through a request model but removed one at a time by id.
        /// </summary>
        public Task<BaseResponseModel> addVehicleCities(AddVehicleCitiesReqModel req)
        {
            return _repository.addVehicleCities(req);
        }

        /// <summary>
        /// The public name DelVehicleCity maps to the repository's delVehicleCity; only the casing
        /// differs.
        /// </summary>
        public Task<BaseResponseModel> DelVehicleCity(int  id)
        {
            return _repository.delVehicleCity(id);
        }

        public Task<BaseResponseModel> delVehicle(int vehicleId)
        {
            return _repository.delVehicle(vehicleId);
        }

        /// <summary>
        /// Takes a facility id, not a vehicle id.
        /// </summary>
        public Task<BaseResponseModel> delVehicleFacility(int facilityId)
        {
            return _repository.delVehicleFacility(facilityId);
        }

        /// <summary>
        /// Pairs with getVehicalRemainingFacilitiesByCat, which reads by vehicle and category id.
        /// </summary>
        public Task<BaseResponseModel> AddVehicleRemaingFacilitiesByCat(AddRemainingVehicleFacByCat req)
        {
            return _repository.AddVehicleRemaingFacilitiesByCat(req);
        }

        public Task<BaseResponseModel> AddVehicleGallery(string filePath, string caption, string filetype, int vehicleId)
        {
            return _repository.AddVehicleGallery(filePath, caption, filetype, vehicleId);
        }

        /// <summary>
        /// Deletes a gallery entry by its own id; unlike room gallery deletion, no user id is
        /// passed.
        /// </summary>
        public Task<BaseResponseModel> delVehicleGallery(int galleryId)
        {
            return _repository.delVehicleGallery(galleryId);
        }

        public Task<GetVehicleGalleryResModel> getVehicleGallery(int vehicleId)
        {
            return _repository.getVehicleGallery(vehicleId);
        }

        /// <summary>
        /// Both booleans are forwarded in order, so swapping them at a call site still compiles.
        /// </summary>
        public Task<BaseResponseModel> updateVehicleStatus(int vehicleId, bool status, bool isActivated)
        {
            return _repository.updateVehicleStatus(vehicleId, status, isActivated);
        }

        /// <summary>
        /// Returns the room remaining-facilities model, with vehicle id first and category id
        /// second.
        /// </summary>
        public Task<GetRoomRemainingFacilitiesResModel> getVehicalRemainingFacilitiesByCat(int vehicalId, int catId)
        {
           return _repository.getVehicalRemainingFacilitiesByCat(vehicalId,catId);
        }

        public Task<BaseResponseModel> AddVehicleInspection(VehicleInspectionDataModel req)
        {
            return _repository.AddVehicleInspection(req);
        }

        /// <summary>
        /// Inspections and their images are removed separately; deleting an inspection here does
        /// not call the image delete.
        /// </summary>
        public Task<BaseResponseModel> DelVehicleInspection(int id)
        {
            return _repository.DelVehicleInspection(id);
        }

        /// <summary>
        /// The arguments go on in this order as file path, caption, file type and vehicle id; since
        /// three are strings, mixing them up still compiles.
        /// </summary>
        public Task<BaseResponseModel> AddVehicleInspectionImage(string filePath, string caption, string filetype, int vehicleId)
        {
            return _repository.AddVehicleInspectionImage(filePath, caption, filetype, vehicleId);
        }

        public Task<BaseResponseModel> delVehicleInspectionImage(int id)
        {
            return _repository.delVehicleInspectionImage(id);
        }

        public Task<GetVehicleInspectionImagesResModel> getVehicleInspectionImages(int vehicleId)
        {
            return _repository.getVehicleInspectionImages(vehicleId);
        }

        public Task<GetVehiclesResModel> getVehiclesForFranchiseVerification(GetRoomsReqModel req)
        {
            return _repository.getVehiclesForFranchiseVerification(req);
        }

        /// <summary>
        /// The featured listing returns its own featured model, while getVehicles below returns the
        /// general vehicle listing model.
        /// </summary>
        public Task<GetFeaturedVehiclesResModel> getFeaturedVehicles(PageBaseReqModel req)
        {
            return _repository.getFeaturedVehicles(req);
        }

        /// <summary>
        /// Searching takes the stay request model, so fields added to that model reach this call
        /// too.
        /// </summary>
        public Task<GetVehiclesResModel> getVehicles(GetStaysReqModel req)
        {
            return _repository.getVehicles(req);
        }
    }
}
