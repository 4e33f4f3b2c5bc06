/*
 * Reads room listings from SQL Server stored procedures into nested view models. Each public
 * method builds an SQLHelper on the shared context, names a procedure, adds typed parameters and
 * passes the helper to readStays along with a success message. readStays runs the procedure once
 * and expects up to seven result sets in a fixed order. The first set holds one row per room. The
 * later sets are matched to each room by RoomId, or by owner through UserId, and attached as
 * capacity, beds, facilities, gallery, nearby places and owner addresses. Errors raised while
 * running or mapping are returned as a response with Status false rather than thrown.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Data.Contracts;
using BookingApp.Data.DatabaseContexts;
using BookingApp.Data.Helpers;
using BookingApp.Common.Models.ResModels.stays;
using System.Data;
using BookingApp.Common.Models.Dtos.Room;
using BookingApp.Repositories.Repositories;
using BookingApp.Common.Models.Dtos.Utils;
using BookingApp.Common.Models.ResModels.Room;
using BookingApp.Common.Models.ReqModels.Room;

namespace BookingApp.Data.Repositories
{
    public class StayRepository : IStayRepository
    {
        private readonly BookingAppContext _context;
        CommonRepository _commonRepository;

        public StayRepository(BookingAppContext context, CommonRepository common)
        {
            _context = context;
            _commonRepository = common;
        }
        public async Task<GetFeaturedStaysResModel> getFeaturedStays(PageBaseReqModel req)
        {
            var dbhelper = new SQLHelper(_context)
            {
                StoredProcedureName = "GetFeaturedStays"
            };

            dbhelper.Parameters.Add("@PageNo", SqlDbType.Int).Value = req.pageNo;
            dbhelper.Parameters.Add("@PageSize", SqlDbType.Int).Value = req.pageSize;

            return await Task.FromResult(readStays(dbhelper, "Featured stays retrieved successfully"));
        }

        /// <summary>
        /// Search by city and by a word of the room type or description, paged like the featured
        /// list; GetStays answers the same seven result sets.
        /// </summary>
        public async Task<GetFeaturedStaysResModel> getStays(GetStaysReqModel req)
        {
            var dbhelper = new SQLHelper(_context) { StoredProcedureName = "GetStays" };
            dbhelper.Parameters.Add("@PageNo", SqlDbType.Int).Value = req.pageNo;
            dbhelper.Parameters.Add("@PageSize", SqlDbType.Int).Value = req.pageSize;
            // The city id and search text are sent exactly as received. How a given value narrows
            // the search is decided inside the GetStays procedure.
            dbhelper.Parameters.Add("@CityId", SqlDbType.Int).Value = req.cityId;
            dbhelper.Parameters.Add("@Search", SqlDbType.NVarChar).Value = req.search;
            return await Task.FromResult(readStays(dbhelper, "Stays retrieved successfully"));
        }

        public async Task<GetFeaturedStaysResModel> getStayById(int stayId)
        {
            var dbhelper = new SQLHelper(_context) { StoredProcedureName = "GetStayById" };
            dbhelper.Parameters.Add("@RoomId", SqlDbType.Int).Value = stayId;
            return await Task.FromResult(readStays(dbhelper, "Stay retrieved successfully"));
        }

        /// <summary>
        /// Turns the procedure's result sets into one RoomDetailViewModel per row of the first
        /// table. Each later table is optional: if it is absent, the matching property keeps the
        /// default set below. The public methods share this one mapping, so every procedure they
        /// call must return these column names in this table order.
        /// </summary>
        private GetFeaturedStaysResModel readStays(SQLHelper dbhelper, string message)
        {
            var response = new GetFeaturedStaysResModel();

            try
            {
                // Runs inside the try, so connection or SQL errors become a failed response
                // instead of reaching the caller.
                var ds = dbhelper.ExecDataSet();

                var featuredStays = new List<RoomDetailViewModel>();

                // A null or empty dataset skips the loop. The response then still reports success,
                // with an empty list and "Total rooms found: 0".
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null) // First table contains RoomInfo details
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Convert.ToString turns a DBNull into an empty string. Convert.ToInt32,
                        // ToBoolean, ToDateTime and ToDecimal throw on DBNull, so a NULL in any of
                        // those columns fails the whole call through the catch. Capacity and beds
                        // start as null and the three lists start empty; these values remain when
                        // a child table is missing or has no matching rows.
                        var stay = new RoomDetailViewModel
                        {
                            RoomBasicInfo = new RoomViewModel()
                            {
                                RoomId = Convert.ToInt32(row["RoomId"]),
                                RoomType = Convert.ToString(row["RoomType"]),
                                RoomDescription = Convert.ToString(row["RoomDescription"]),
                                RoomSize = Convert.ToInt32(row["RoomSize"]),
                                RoomAddress = Convert.ToInt32(row["RoomAddress"]),
                                CheckIn = Convert.ToString(row["CheckIn"]),
                                CheckOut = Convert.ToString(row["CheckOut"]),
                                CancelPolicy = Convert.ToString(row["CancelPolicy"]),
                                RequiredDoc = Convert.ToString(row["RequiredDoc"]),
                                AgeRestriction = Convert.ToString(row["AgeRestriction"]),
                                PetsAllowed = Convert.ToBoolean(row["PetsAllowed"]),
                                SmokingAllowed = Convert.ToBoolean(row["SmokingAllowed"]),
                                PartyAllowed = Convert.ToBoolean(row["PartyAllowed"]),
                                IsActive = Convert.ToBoolean(row["IsActive"]),
                                IsVerified = Convert.ToBoolean(row["IsVerified"]),
                                IsDeleted = Convert.ToBoolean(row["IsDeleted"]),
                                CreatedAt = Convert.ToDateTime(row["CreatedAt"]),
                                ModifiedAt = Convert.ToDateTime(row["ModifiedAt"]),
                                CreatedBy = Convert.ToInt32(row["CreatedBy"]),
                                Franchise = Convert.ToInt32(row["Franchise"]),
                                PricePerNight = Convert.ToDecimal(row["PricePerNight"]),
                                OwnerId = Convert.ToInt32(row["OwnerId"]),
                                OwnerName = Convert.ToString(row["OwnerName"]),
                                CreatedByName = "",
                                UserAddress = new List<Common.Entities.Dtos.AddressViewModel>(),
                            },
                            RoomCapacity = null,
                            RoomBedDetails = null,
                            RoomNearbyPlaces = new List<RoomNearbyPlaceViewModel>(),
                            RoomFacilities = new List<CategoryWithFacilitiesViewModel>(),
                            RoomGalleries = new List<FileViewModel>()
                        };

                        // Populate RoomCapacity if available
                        if (ds.Tables.Count > 1 && ds.Tables[1] != null)
                        {
                            // DataTable.Select filters with an expression string holding the
                            // integer id, for example "RoomId = 42". The whole table is scanned
                            // again for each room.
                            var capacityRows = ds.Tables[1].Select($"RoomId = {stay.RoomBasicInfo.RoomId}");
                            if (capacityRows.Length > 0)
                            {
                                // Only the first matching row is used and any further rows for the
                                // room are ignored. With no match, RoomCapacity stays null.
                                var capacityRow = capacityRows[0];
                                stay.RoomCapacity = new RoomCapacityViewModel()
                                {
                                    RoomId = Convert.ToInt32(capacityRow["RoomId"]),
                                    Adult = Convert.ToInt32(capacityRow["Adult"]),
                                    Children = Convert.ToInt32(capacityRow["Children"]),
                                    Infant = Convert.ToInt32(capacityRow["Infant"]),
                                };
                            }
                        }

                        // Populate RoomBedDetails if available
                        if (ds.Tables.Count > 2 && ds.Tables[2] != null)
                        {
                            var bedDetailsRows = ds.Tables[2].Select($"RoomId = {stay.RoomBasicInfo.RoomId}");
                            if (bedDetailsRows.Length > 0)
                            {
                                // Beds follow the same rule as capacity: the first matching row
                                // wins, and with no match the value stays null.
                                var bedDetailsRow = bedDetailsRows[0];
                                stay.RoomBedDetails = new RoomBedViewModel()
                                {
                                    RoomId = Convert.ToInt32(bedDetailsRow["RoomId"]),
                                    DoubleBed = Convert.ToInt32(bedDetailsRow["DoubleBed"]),
                                    SingleBed = Convert.ToInt32(bedDetailsRow["SingleBed"]),
                                    ExtraBed = Convert.ToBoolean(bedDetailsRow["ExtraBed"]),
                                    BabyCot = Convert.ToBoolean(bedDetailsRow["BabyCot"]),
                                    Washroom = Convert.ToInt32(bedDetailsRow["Washroom"]),
                                    BedType = Convert.ToString(bedDetailsRow["BedType"])
                                };
                            }
                        }

                        // Populate Room Facilities and Categories if available
                        if (ds.Tables.Count > 3 && ds.Tables[3] != null)
                        {
                            var facilityCategoryRows = ds.Tables[3].Select($"RoomId = {stay.RoomBasicInfo.RoomId}");
                            // Rows are grouped by category id. For example, facility rows with
                            // CatId 2, 2 and 5 give two categories: category 2 with two facilities
                            // and category 5 with one.
                            var groupedFacilities = facilityCategoryRows.GroupBy(r => Convert.ToInt32(r["CatId"]));

                            // Each category takes its name and icon from the first row of its
                            // group, so rows in the same group are assumed to repeat them.
                            // FacilityTypeId is always null and IsActive is always true here,
                            // whatever the data holds.
                            stay.RoomFacilities = groupedFacilities.Select(group => new CategoryWithFacilitiesViewModel
                            {
                                CatId = group.Key,
                                FacilityTypeId = null,
                                FacilityType = Convert.ToString(group.First()["CatType"]),
                                TypeIcon = Convert.ToString(group.First()["CatIcon"]),
                                IsActive = true,
                                Facilities = group.Select(f => new FacilityViewModel
                                {
                                    FacilityId = Convert.ToInt32(f["Id"]),
                                    Facility = Convert.ToString(f["FacilityName"]),
                                    Icon = Convert.ToString(f["FacilityIcon"]),
                                    AdditionalCharges = Convert.ToBoolean(f["AdditionalCharges"])
                                }).ToList()
                            }).ToList();
                        }

                        // Populate Galleries if available
                        if (ds.Tables.Count > 4 && ds.Tables[4] != null)
                        {
                            // Gallery rows for the room become file entries. With no rows, the
                            // list is empty rather than null.
                            var galleryRows = ds.Tables[4].Select($"RoomId = {stay.RoomBasicInfo.RoomId}");
                            stay.RoomGalleries = galleryRows.Select(g => new FileViewModel
                            {
                                Id = Convert.ToInt32(g["Id"]),
                                FileType = Convert.ToString(g["FileType"]),
                                Filepath = Convert.ToString(g["Filepath"]),
                                Caption = Convert.ToString(g["Caption"])
                            }).ToList();
                        }

                        // Populate Nearby Places if available
                        if (ds.Tables.Count > 5 && ds.Tables[5] != null)
                        {
                            // Nearby places are matched on RoomId, like the gallery, and each
                            // place keeps its Distance as a decimal.
                            var nearbyPlacesRows = ds.Tables[5].Select($"RoomId = {stay.RoomBasicInfo.RoomId}");
                            stay.RoomNearbyPlaces = nearbyPlacesRows.Select(np => new RoomNearbyPlaceViewModel
                            {
                                NearyId = Convert.ToInt32(np["NearyId"]),
                                RoomId = Convert.ToInt32(np["RoomId"]),
                                PlaceName = Convert.ToString(np["PlaceName"]),
                                Distance = Convert.ToDecimal(np["Distance"])
                            }).ToList();
                        }

                        // Populate Users and Address if available
                        if (ds.Tables.Count > 6 && ds.Tables[6] != null)
                        {
                            // Addresses are matched on the owner, not the room, so rooms that
                            // share an owner each build their own copy of the same address list.
                            var userAddressRows = ds.Tables[6].Select($"UserId = {stay.RoomBasicInfo.OwnerId}");
                            // Lat and Lng are checked for DBNull before conversion, so a missing
                            // coordinate becomes null instead of throwing. The other numeric and
                            // date columns get no such check.
                            stay.RoomBasicInfo.UserAddress = userAddressRows.Select(a => new Common.Entities.Dtos.AddressViewModel
                            {
                                AddressId = Convert.ToInt32(a["AddressId"]),
                                UserId = Convert.ToInt32(a["UserId"]),
                                CountryId = Convert.ToInt32(a["CountryId"]),
                                ProviceId = Convert.ToInt32(a["ProviceId"]),
                                DivId = Convert.ToInt32(a["DivId"]),
                                CityId = Convert.ToInt32(a["CityId"]),
                                ZipCode = Convert.ToString(a["ZipCode"]),
                                NearestLandmark = Convert.ToString(a["NearestLandmark"]),
                                Lat = a["Lat"] == DBNull.Value ? null : Convert.ToDecimal(a["Lat"]),
                                Lng = a["Lng"] == DBNull.Value ? null : Convert.ToDecimal(a["Lng"]),
                                AddressTitle = Convert.ToString(a["AddressTitle"]),
                                AdressDetail = Convert.ToString(a["AdressDetail"]),
                                CreatedAt = Convert.ToDateTime(a["CreatedAt"]),
                                ModifiedAt = Convert.ToDateTime(a["ModifiedAt"])
                            }).ToList();
                        }

                        // A room is added only after all its child tables are attached. If an
                        // exception is thrown partway through, the catch discards every room
                        // gathered so far.
                        featuredStays.Add(stay);
                    }
                }

                // Status is true whenever no exception occurred, even if no rooms were found.
                // Callers must check the count in data to tell an empty result from a full one.
                response.Status = true;
                response.Message = message;
                // Reports the mapped count, for example "Total rooms found: 3" when the first
                // table had three rows.
                response.ExtraMessage = $"Total rooms found: {featuredStays.Count}";
                response.data = featuredStays;
            }
            catch (Exception ex)
            {
                // On failure the exception text becomes the Message and data is replaced with an
                // empty list rather than left null. ExtraMessage is not set in this path.
                response.Status = false;
                response.Message = ex.Message;
                response.data = new List<RoomDetailViewModel>();
            }

            return response;
        }
    }

}
