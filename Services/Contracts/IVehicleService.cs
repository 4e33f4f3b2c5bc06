using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Models;
using BookingApp.Common.Models.ReqModels.Room;
using BookingApp.Common.Models.ReqModels.Vehicle;
using BookingApp.Common.Models.ResModels.Room;
using BookingApp.Common.Models.ResModels.Vehicle;
using BookingApp.Common.Models.ResModels.users;

namespace BookingApp.Services.Contracts
{
    /// <summary>
    /// Vehicle contract; facility results reuse the room models and search reuses the stay request.
    /// Owner operations on vehicles, covering service cities, facilities, gallery, inspections and
    /// status, plus guest browsing.
    /// </summary>
    public interface IVehicleService
    {
        Task<BaseResponseModel> createVehicle(VehicleDataModel req);

        Task<BaseResponseModel> updateVehicle(VehicleDataModel req);

        /// <summary>
        /// Service cities are added in one request but removed one at a time by their link id.
        /// </summary>
        Task<BaseResponseModel> addVehicleCities(AddVehicleCitiesReqModel req);
        Task<BaseResponseModel> DelVehicleCity(int id);

        Task<GetVehiclesResModel> getVehiclesByOwner(GetRoomsReqModel req);

        Task<GetVehiclesResModel> getVehicleByVehicleId(int vehicleId);

        Task<BaseResponseModel> delVehicle(int vehicleId);
        Task<BaseResponseModel> delVehicleFacility(int facilityId);

        Task<BaseResponseModel> AddVehicleRemaingFacilitiesByCat(AddRemainingVehicleFacByCat req);
        Task<BaseResponseModel> AddVehicleGallery(string filePath, string caption, string filetype, int vehicleId);

        Task<BaseResponseModel> delVehicleGallery(int galleryId);

        Task<GetVehicleGalleryResModel> getVehicleGallery(int vehicleId);

        Task<BaseResponseModel> updateVehicleStatus(int vehicleId, bool status, bool isActivated);
        /// <summary>
        /// Vehicle id then category id; returns the room facilities result type.
        /// Returns the room remaining-facilities result model, so the category facility shape is
        /// shared with rooms.
        /// </summary>
        Task<GetRoomRemainingFacilitiesResModel> getVehicalRemainingFacilitiesByCat(int vehicalId, int catId);

        Task<BaseResponseModel> AddVehicleInspection(VehicleInspectionDataModel req);
        Task<BaseResponseModel> DelVehicleInspection(int id);

        /// <summary>
        /// Three string arguments in a fixed order, so swapping them is not caught by the compiler.
        /// Inspection images take the same positional order as gallery additions, with the vehicle
        /// id last.
        /// </summary>
        Task<BaseResponseModel> AddVehicleInspectionImage(string filePath, string caption, string filetype, int vehicleId);
        Task<BaseResponseModel> delVehicleInspectionImage(int id);
        Task<GetVehicleInspectionImagesResModel> getVehicleInspectionImages(int vehicleId);

        Task<GetVehiclesResModel> getVehiclesForFranchiseVerification(GetRoomsReqModel req);

        Task<GetFeaturedVehiclesResModel> getFeaturedVehicles(PageBaseReqModel req);
        /// <summary>
        /// Guest vehicle search takes the stays request model, so filters are shared with stay
        /// search.
        /// </summary>
        Task<GetVehiclesResModel> getVehicles(GetStaysReqModel req);
    }

    
}
