using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ReqModels.Vehicle;
using BookingApp.Common.Models.ResModels.Room;
using BookingApp.Common.Models.ResModels.Vehicle;

namespace BookingApp.Data.Contracts
{
    /// <summary>
    /// Vehicle persistence. Every write returns a BaseResponseModel, and reads return
    /// vehicle-specific result models.
    /// </summary>
    public interface IVehicleRepository
    {
        Task<BaseResponseModel> createVehicle(VehicleDataModel req);
        Task<BaseResponseModel> updateVehicle(VehicleDataModel req);
        /// <summary>
        /// Vehicle deletes take only the row id and no acting user id.
        /// </summary>
        Task<BaseResponseModel> delVehicle(int vehicleId);
        Task<BaseResponseModel> addVehicleCities(AddVehicleCitiesReqModel req);
        Task<BaseResponseModel> delVehicleCity(int id);
        /// <summary>
        /// Reuses the room result model GetRoomRemainingFacilitiesResModel for vehicles.
        /// </summary>
        Task<GetRoomRemainingFacilitiesResModel> getVehicalRemainingFacilitiesByCat(int vehicalId, int catId);
        Task<BaseResponseModel> AddVehicleRemaingFacilitiesByCat(AddRemainingVehicleFacByCat req);
        Task<BaseResponseModel> delVehicleFacility(int facilityId);
        Task<BaseResponseModel> AddVehicleGallery(string filePath, string caption, string filetype, int vehicleId);
        Task<BaseResponseModel> delVehicleGallery(int galleryId);
        Task<GetVehicleGalleryResModel> getVehicleGallery(int vehicleId);
        Task<BaseResponseModel> AddVehicleInspection(VehicleInspectionDataModel req);
        Task<BaseResponseModel> DelVehicleInspection(int id);
        Task<BaseResponseModel> AddVehicleInspectionImage(string filePath, string caption, string filetype, int vehicleId);
        Task<BaseResponseModel> delVehicleInspectionImage(int id);
        Task<GetVehicleInspectionImagesResModel> getVehicleInspectionImages(int vehicleId);
        Task<BaseResponseModel> updateVehicleStatus(int vehicleId, bool status, bool isActivated);
        /// <summary>
        /// Owner and franchise-verification lists take the room request model GetRoomsReqModel.
        /// </summary>
        Task<GetVehiclesResModel> getVehiclesByOwner(GetRoomsReqModel req);
        Task<GetVehiclesResModel> getVehiclesForFranchiseVerification(GetRoomsReqModel req);
        Task<GetVehiclesResModel> getVehicleByVehicleId(int vehicleId);
        /// <summary>
        /// Featured vehicles come back in their own model, while the other lists return
        /// GetVehiclesResModel.
        /// </summary>
        Task<GetFeaturedVehiclesResModel> getFeaturedVehicles(PageBaseReqModel req);
        /// <summary>
        /// Vehicle search reuses the stays request model GetStaysReqModel.
        /// </summary>
        Task<GetVehiclesResModel> getVehicles(GetStaysReqModel req);
    }
}
