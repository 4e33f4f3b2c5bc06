/*
 * Builds a user view model from the user row and its lookup tables, and offers a generic delete
 * for any entity set, all through one shared BookingAppContext. getUserById reads the user with
 * Find and copies its fields. For each location id that is set, it calls one of four private
 * helpers, which look up the country, province, division or city row and return only its name and
 * id. removeById finds a row by key, removes it and saves at once, reporting success, absence or
 * an exception message in a BaseResponseModel. Both public methods work synchronously and return
 * tasks that are already finished.
 */
using BookingApp.Data.DatabaseContexts;
using BookingApp.Repositories.Contracts;
using System.Net.Http.Headers;
using BookingApp.Common.Entities.Dtos;
using Microsoft.EntityFrameworkCore;
using BookingApp.Common.Entities.Dtos.Utils;
using BookingApp.Common.Entities.ResModel;

namespace BookingApp.Repositories.Repositories
{
    public class CommonRepository : ICommonRepository
    {
        /// <summary>
        /// Context injected by the constructor and shared by every method; removeById commits
        /// through it, so sets passed there are expected to belong to this same context.
        /// </summary>
        private readonly BookingAppContext _context;

        public CommonRepository(BookingAppContext context)
        {
            _context = context;
        }
        /// <summary>
        /// The lookup runs synchronously and the result is wrapped in a finished task, so awaiting
        /// it never yields; a key that Find cannot locate gives a task holding null.
        /// </summary>
        public Task<Common.Entities.Dtos.UserViewModel> getUserById(int user_id)
        {
            // Find the user in the database
            var user = _context.UUsers.Find(user_id);

            // Check if the user exists
            if (user != null)
            {
                // Create a new UserViewModel
                Common.Entities.Dtos.UserViewModel userViewModel = new Common.Entities.Dtos.UserViewModel();

                userViewModel.IsMobileVerified = user.IsMobileVerified;
                userViewModel.Name = user.Name;
                userViewModel.UserId = user.UserId;
                userViewModel.IsEmailVerified = user.IsEmailVerified;
                userViewModel.LastEmailVerifiedAt = user.LastEmailVerifiedAt;
                userViewModel.Email = user.Email;
                userViewModel.CountryCode = user.CountryCode;
                userViewModel.Mobile = user.Mobile;
                userViewModel.IsMobileVerified = user.IsMobileVerified;
                userViewModel.LastMobileVerAt = user.LastMobileVerAt;
                userViewModel.UserType = user.UserType;
                userViewModel.Logo = user.Logo;
                userViewModel.Gender = user.Gender;
                userViewModel.Dob = user.Dob;
                userViewModel.Country = user.Country;
                // Country is nullable, and a null Nullable<int> returns an empty string from
                // ToString, so the name lookup is skipped only when no country is set; e.g.
                // Country 12 calls getCountryById(12) and copies its Name.
                if (!string.IsNullOrEmpty(user.Country.ToString()))
                {
                    var country = getCountryById(user.Country ?? 0);
                    userViewModel.CountryName = country.Name;
                }
                userViewModel.Province = user.Province;
                if (!string.IsNullOrEmpty(user.Province.ToString()))
                {
                    var province = getProvinceById(user.Province ?? 0);
                    userViewModel.ProvinceName = province.Name;
                }
                // Unlike Country and Province, the Division and City ids are copied onto the model
                // only inside their checks, so a user without them leaves both the id and the name
                // unset.
                if (!string.IsNullOrEmpty(user.Division.ToString()))
                {
                    var area = getAreaById(user.Division ?? 0);
                    userViewModel.Division = user.Division;
                    userViewModel.DivisionName = area.Name;
                }
                if(!string.IsNullOrEmpty(user.City.ToString())){  
                var city = getCityById(user.City ?? 0);
                userViewModel.CityName = city.CityName;
                userViewModel.City = user.City;
                }
                userViewModel.IsActive = user.IsActive;
                userViewModel.IsDeactivated = user.IsDeactivated;
                userViewModel.IsDeleted = user.IsDeleted;
                userViewModel.CreatedAt = user.CreatedAt;
                userViewModel.ModifiedAt = user.ModifiedAt;
                userViewModel.LastActAt = user.LastActAt;
                // Business fields come from the related detail row and stay unset when that row is
                // absent or not loaded.
                if (user.UUserDetail != null)
                {
                    userViewModel.BussinessName = user.UUserDetail.BussinessName;
                    userViewModel.BussinessType = user.UUserDetail.BussinessType;
                    userViewModel.BussinessDetail = user.UUserDetail.BussinessDetail;
                    userViewModel.Website = user.UUserDetail.Website;
                    userViewModel.Facebook = user.UUserDetail.Facebook;
                    userViewModel.Instagram = user.UUserDetail.Instagram;
                    userViewModel.Whatsapp = user.UUserDetail.Whatsapp;
                }
                // Return the UserViewModel
                return Task.FromResult(userViewModel);
            }
            else
            {
                return Task.FromResult<Common.Entities.Dtos.UserViewModel>(null);
            }
        }

        /// <summary>
        /// Removes the row of the given id (a link, a file, a detail) and answers message, or
        /// notFoundMessage when no row has it.
        /// </summary>
        public Task<BaseResponseModel> removeById<TEntity>(DbSet<TEntity> rows, int id, string message, string notFoundMessage) where TEntity : class
        {
            // Status and Message are filled on every path, so callers get a response rather than
            // an exception.
            BaseResponseModel res = new BaseResponseModel();
            try
            {
                var obj = rows.Find(id);
                if (obj != null)
                {
                    rows.Remove(obj);
                    // SaveChanges runs right away, so each call commits its delete on its own,
                    // along with any other changes the context is already tracking.
                    _context.SaveChanges();
                    res.Status = true;
                    res.Message = message;
                }
                else
                {
                    res.Status = false;
                    res.Message = notFoundMessage;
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
        /// Ids of zero or below return null without a query; otherwise the row found by key is
        /// reduced to its name and id.
        /// </summary>
        private CountryViewModel getCountryById(int country)
        {
            if (country > 0)
            {
                var countryInfo = _context.SCountries.Find(country);
                var CountryRes = new CountryViewModel()
                {
                    Name = countryInfo.Name,
                    CountryId = countryInfo.CountryId
                };
                return CountryRes;
            }

            return null;

        }
        /// <summary>
        /// Same pattern as getCountryById, applied to the province table.
        /// </summary>
        private ProvinceViewModel getProvinceById(int id)
        {
            if (id > 0)

            {
                var ProvinceData = _context.SProvinces.Find(id);
                var ProvinceRes = new ProvinceViewModel()
                {
                    Name = ProvinceData.Name,
                    ProvinceId = ProvinceData.ProvinceId
                };
                return ProvinceRes;
            }
            return null;
        }
        /// <summary>
        /// Division rows map to AreaViewModel, with DivId as the id.
        /// </summary>
        private AreaViewModel getAreaById(int id)
        {
            if(id > 0)
            {
                var areaInfo = _context.SDivisions.Find(id);
                var areaRes = new AreaViewModel()
                {
                    Name= areaInfo.Name,
                    DivId = areaInfo.DivId
                };
                return areaRes;
            }
            return null;
        }
        /// <summary>
        /// City rows use CityName and CityId, so this model exposes CityName where the other
        /// helpers expose Name.
        /// </summary>
        private CityViewModel getCityById(int id) 
        {
            if(id > 0)
            {
                var CityInfo = _context.SCities.Find(id);
                var cityRes = new CityViewModel()
                {
                    CityName = CityInfo.CityName,
                    CityId = CityInfo.CityId
                };
                return cityRes;
            }
            return null;
        }
    }
}
