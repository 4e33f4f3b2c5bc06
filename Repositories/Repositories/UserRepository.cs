/*
 * Manages user accounts, profiles, addresses and merchant gallery files through an Entity
 * Framework context. It also runs the GetUsers and GetUserById stored procedures, through
 * SQLHelper, for paged user lists, single-user views and user creation. Every method does its
 * database work synchronously and returns an already finished task built with Task.FromResult, so
 * awaiting callers never actually yield. Each write calls SaveChanges at once, so the change is
 * committed before the method returns. Methods that use the context catch errors and report them
 * as Status false, while the stored-procedure methods rethrow to the caller. Passwords are hashed
 * with PasswordHelper on register, changePassword and createUser, and login and changePassword
 * compare hashes with VerifyPassword.
 */
using BookingApp.Common.Entities.Dtos;
using BookingApp.Common.Entities.ReqModels.Users;
using BookingApp.Data.DatabaseContexts;
using BookingApp.Common.Models.ReqModels.Users;
using System.Data;
using BookingApp.Repositories.Contracts;
using BookingApp.Common.Entities.ResModel.users;
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Entities.ResModel.AuthModels;
using Microsoft.IdentityModel.Tokens;
using Microsoft.EntityFrameworkCore;
using BookingApp.Data.Entities;
using BookingApp.Data.Helpers;
using BookingApp.Common.Entities.ResModel.Address;
using BookingApp.Common.Models.ResModels.users;
using BookingApp.Common.Models.Dtos.Utils;

namespace BookingApp.Repositories.Repositories
{
    /// <summary>
    /// Implements IUserRepository over one BookingAppContext per instance. Entities that Find or a
    /// query loads stay tracked on that context, so a later call on the same instance can reuse
    /// them, and a later SaveChanges also writes any changes made to them.
    /// </summary>
    public class UserRepository : IUserRepository
    {
        /// <summary>
        /// Shared by every method. SaveChanges commits all pending tracked changes on this context,
        /// not only the ones the calling method made, so a half-built change left from a failed
        /// call can be written by the next method that saves.
        /// </summary>
        private readonly BookingAppContext _context;
        /// <summary>
        /// Used only by UpdateProfile, which calls getUserById on it to reload the user view after
        /// saving profile changes.
        /// </summary>
        private CommonRepository _commonRepository;
        /// <summary>
        /// Created in the constructor rather than injected. HashPassword output is what gets stored
        /// in UUser.Password, and VerifyPassword later compares a plain password against that
        /// stored value, so both must come from the same helper logic.
        /// </summary>
        public readonly PasswordHelper _passwordHelper;

        /// <summary>
        /// Takes the context and the common repository from the caller and builds its own
        /// PasswordHelper. Every method then relies on these three fields and on nothing else.
        /// </summary>
        public UserRepository(BookingAppContext context, CommonRepository common)
        {
            _passwordHelper = new PasswordHelper();
            _context = context;
            _commonRepository = common;
        }
        /// <summary>
        /// Creates a customer account as two rows: a UUser, then a UUserDetail keyed to the new
        /// user id. It returns Status false with a message when a live account already uses the
        /// email, and Status true with ExtraMessage on success. This is the only method declared
        /// async, but its database calls still run synchronously.
        /// </summary>
        public async Task<BaseResponseModel> register(AuthenticationReqModel req)
        {
            BaseResponseModel response = new BaseResponseModel();

            try
            {
                // Only rows with IsDeleted false count as duplicates. An email that belongs to a
                // soft-deleted account can be registered again, which leaves two rows with the
                // same email; login then has to choose between them by ordering on IsDeleted.
                var IsExist = _context.UUsers.Where(x => x.Email == req.Email && x.IsDeleted == false).FirstOrDefault();

                if (IsExist != null)
                {
                    response.Status = false;
                    response.Message = "Email is already exist.Please try with different email.";
                    // Returns before anything is added to the context, so a duplicate email leaves
                    // the database untouched.
                    return await Task.FromResult(response);
                }

                var new_user = new UUser();
                new_user.Name = req.Name;
                new_user.CountryCode = req.CountryCode;
                new_user.Mobile = req.Mobile;
                new_user.Email = req.Email;
                // Only the hash is stored. The plain password never reaches the entity, and login
                // later checks a typed password against this value with VerifyPassword.
                new_user.Password = _passwordHelper.HashPassword(req.Password);
                new_user.UserType = req.UserType;
                // Both verification flags start false. Other code paths must set IsMobileVerified
                // and IsEmailVerified once the user completes verification.
                new_user.IsMobileVerified = false;
                new_user.IsEmailVerified = false;
                // These three flags are the same ones login checks in order after the password. A
                // new account is active, not deactivated and not deleted, so it can log in right
                // away.
                new_user.IsActive = true;
                new_user.IsDeactivated = false;
                new_user.IsDeleted = false;
                // Uses local server time through DateTime.Now, as changePassword, SaveLogo and the
                // address methods also do. Stored timestamps therefore carry no time zone.
                new_user.CreatedAt = DateTime.Now;
                new_user.ModifiedAt = DateTime.Now;

                _context.Add(new_user);

                // The first save must come before the detail row is built. Reading UserId after
                // this save picks up the key assigned on insert, and the detail row below takes
                // that value as its MerchantId.
                _context.SaveChanges();

                int userId = new_user.UserId;
                var userDetail = new UUserDetail();

                // Links the detail row to the user. UpdateProfile later finds this row with
                // UUserDetails.Find(user_id), and login reads it through the UUserDetail
                // navigation.
                userDetail.MerchantId = userId;
                // Every registration gets the literal "Customer" as its business name, whatever
                // UserType the request carries. UpdateProfile can overwrite it later with a
                // non-empty value.
                userDetail.BussinessName = "Customer";
                // Joins the two strings with no separator. For example, CountryCode "44" and
                // Mobile "7000000000" give "447000000000".
                userDetail.Whatsapp = req.CountryCode + req.Mobile;
                userDetail.IsProfComp = false;

                _context.Add(userDetail);
                // The second save is a separate commit. If it throws, the user row from the first
                // save stays in the database without its detail row, and the catch reports Status
                // false.
                _context.SaveChanges();

                response.Status = true;
                // Success text goes into ExtraMessage, not Message. Callers that read Message on
                // success get whatever default BaseResponseModel holds.
                response.ExtraMessage = "Register Successfully";
            }
            catch (Exception ex)
            {
                response.Status = false;
                // ex.ToString() includes the exception type, message and stack trace. Other
                // methods in this class return only ex.Message.
                response.Message = ex.ToString();
            }

            return await Task.FromResult(response);
        }

        /// <summary>
        /// Looks up the account by email, checks the password, then checks the active, deleted and
        /// deactivated flags in a fixed order. Only when every check passes does it fill a
        /// UserViewModel in response.data. Each failure sets Status false with its own message.
        /// </summary>
        public Task<LoginResModel> login(AuthenticationReqModel req)
        {
            LoginResModel response = new LoginResModel();

            try
            {
                // No IsDeleted filter is applied. Ordering by IsDeleted puts false before true, so
                // when a deleted account and a live account share an email, the live one wins. If
                // only deleted rows match, the first of them is returned and later fails the
                // IsDeleted branch.
                var existingUser = _context.UUsers.Where(x => x.Email == req.Email).OrderBy(x => x.IsDeleted).FirstOrDefault();

                // VerifyPassword runs before the null check, so it is called on every login
                // attempt, including ones for an unknown email. Its result is used only once the
                // first branch has ruled out a missing user.
                bool valid_password = _passwordHelper.VerifyPassword(existingUser == null ? "sd" : existingUser.Password, req.Password);
                
                // The branch order decides the message. For example, an account that is both
                // inactive and deleted gets the inactive message, because IsActive is tested
                // before IsDeleted. A wrong password is reported before any account-state problem.
                if (existingUser == null)
                {
                    response.Status = false;
                    response.Message = "Invalid Email";

                }
                else if (!valid_password)
                {
                    response.Status = false;
                    response.Message = "Invalid Password";

                }
                else if (!existingUser.IsActive)
                {
                    response.Status = false;
                    response.Message = "Your account is InActive.Please contact us at support@bookingsupport.example";

                }
                else if (existingUser.IsDeleted)
                {
                    response.Status = false;
                    response.Message = "Your account is Deleted.Please contact us at support@bookingsupport.example";

                }

                else if (existingUser.IsDeactivated)
                {
                    response.Status = false;
                    response.Message = "Your account is Dectivated.Please contact us at support@bookingsupport.example";

                }
                else
                {
                    // Copies the user columns field by field into the view model. A new UUser
                    // column will not reach login responses unless it is added here too.
                    var userViewModel = new UserViewModel();

                    userViewModel.IsMobileVerified = existingUser.IsMobileVerified;
                    userViewModel.Name = existingUser.Name;
                    userViewModel.UserId = existingUser.UserId;
                    userViewModel.IsEmailVerified = existingUser.IsEmailVerified;
                    userViewModel.LastEmailVerifiedAt = existingUser.LastEmailVerifiedAt;
                    userViewModel.Email = existingUser.Email;
                    userViewModel.CountryCode = existingUser.CountryCode;
                    userViewModel.Mobile = existingUser.Mobile;
                    userViewModel.IsMobileVerified = existingUser.IsMobileVerified;
                    userViewModel.LastMobileVerAt = existingUser.LastMobileVerAt;
                    userViewModel.UserType = existingUser.UserType;
                    userViewModel.Logo = existingUser.Logo;
                    userViewModel.Gender = existingUser.Gender;
                    userViewModel.Dob = existingUser.Dob;
                    userViewModel.Country = existingUser.Country;
                    userViewModel.Province = existingUser.Province;
                    userViewModel.Division = existingUser.Division;
                    userViewModel.City = existingUser.City;
                    userViewModel.IsActive = existingUser.IsActive;
                    userViewModel.IsDeactivated = existingUser.IsDeactivated;
                    userViewModel.IsDeleted = existingUser.IsDeleted;
                    userViewModel.CreatedAt = existingUser.CreatedAt;
                    userViewModel.ModifiedAt = existingUser.ModifiedAt;
                    userViewModel.LastActAt = existingUser.LastActAt;
                    userViewModel.CreatedBy = existingUser.CreatedBy;
                    // Only login copies RoomBookingPercentage into the view. None of the
                    // stored-procedure mappings below read it.
                    userViewModel.RoomBookingPercentage = existingUser.RoomBookingPercentage;

                    // UUserDetail is read without an Include. It is filled only when the context
                    // has already loaded it or loads related data in some other way, and otherwise
                    // this block is skipped and the business fields stay unset.
                    if (existingUser.UUserDetail != null)
                    {
                        userViewModel.MerchantId = existingUser.UUserDetail.MerchantId;
                        userViewModel.BussinessName = existingUser.UUserDetail.BussinessName;
                        userViewModel.BussinessType = existingUser.UUserDetail.BussinessType;
                        userViewModel.BussinessDetail = existingUser.UUserDetail.BussinessDetail;
                        // A null IsVerfied on the detail row becomes false through
                        // GetValueOrDefault.
                        userViewModel.IsVerfied = existingUser.UUserDetail.IsVerfied.GetValueOrDefault();
                        userViewModel.VerifiedBy = existingUser.UUserDetail.VerifiedBy;
                        userViewModel.VerfiedDoc = existingUser.UUserDetail.VerfiedDoc;
                        userViewModel.VDocType = existingUser.UUserDetail.VDocType;
                        userViewModel.VDtm = existingUser.UUserDetail.VDtm;
                        userViewModel.Website = existingUser.UUserDetail.Website;
                        userViewModel.Facebook = existingUser.UUserDetail.Facebook;
                        userViewModel.Instagram = existingUser.UUserDetail.Instagram;
                        userViewModel.Whatsapp = existingUser.UUserDetail.Whatsapp;
                        userViewModel.ModifiedDate = existingUser.UUserDetail.ModifiedDate;
                        userViewModel.IsProfComp = existingUser.UUserDetail.IsProfComp;
                    }

                    // data is set only on the success branch. Every failure branch leaves it at
                    // its default.
                    response.data = userViewModel;
                    response.Status = true;
                    response.Message = "Login successfully";

                }
            }
            catch (Exception ex)
            {
                response.Status = false;
                // Unlike register, only the exception message is returned here, not the stack
                // trace.
                response.Message = ex.Message;
            }

            return Task.FromResult(response);
        }

        /// <summary>
        /// Applies a partial profile update to the user row, then to the detail row if one exists,
        /// and returns the freshly reloaded user from the common repository. Most fields change
        /// only when the request value is non-empty, but Gender is always overwritten.
        /// </summary>
        public Task<LoginResModel> UpdateProfile(UpdateProfileReqModel req, int user_id)
        {
            LoginResModel response = new LoginResModel();

            try
            {
                // Find looks up by primary key and returns an entity that is already tracked
                // without a new query. Changes to it are written by the SaveChanges below.
                var user = _context.UUsers.Find(user_id);

                // When no user has this id, the method returns Status false and changes nothing.
                if (user == null)
                {
                    response.Status = false;
                    response.Message = "Invalid Mobile or Password";
                }
                else
                {
                    // Any difference between the stored and requested email clears
                    // IsEmailVerified, so the new address has to be verified again.
                    if (user.Email != req.Email)
                    {
                        user.IsEmailVerified = false;
                        // With a null request email, the comparison above is still true when the
                        // stored email is set. The flag is cleared but the ?? keeps the old
                        // address. For example, stored "a@x" and request null leave Email "a@x"
                        // with IsEmailVerified false.
                        user.Email = req.Email ?? user.Email;
                    }

                    // A null or empty Name leaves the stored name unchanged. The same rule applies
                    // to every business field below.
                    if (!req.Name.IsNullOrEmpty())
                    {
                        user.Name = req.Name;
                    }

                    

                    // Written with no check, so a request without Gender clears the stored value.
                    user.Gender = req.Gender;
                                       
                    // The value is turned into text before the emptiness test. If Country is a
                    // nullable number with no value, ToString gives an empty string and the stored
                    // country is kept. Province, Division and City follow the same rule.
                    if (!req.Country.ToString().IsNullOrEmpty())
                    {
                        user.Country = req.Country;
                    }

                    if (!req.Province.ToString().IsNullOrEmpty())
                    {
                        user.Province = req.Province;
                    }

                    if (!req.Division.ToString().IsNullOrEmpty())
                    {
                        user.Division = req.Division;
                    }

                    if (!req.City.ToString().IsNullOrEmpty())
                    {
                        user.City = req.City;
                    }
                    

                    // Commits the user-row changes before the detail row is looked up, so they
                    // persist even if the detail update below fails.
                    _context.SaveChanges();

                    // Looked up by the same id as the user. register gives each detail row a
                    // MerchantId equal to the new UserId, and this Find uses the detail entity's
                    // primary key.
                    var store = _context.UUserDetails.Find(user_id);

                    // When no detail row exists, the business fields in the request are dropped
                    // and the method still reports success.
                    if (store!=null)
                    {
                        if (!req.BussinessName.IsNullOrEmpty())
                        {
                            store.BussinessName = req.BussinessName;
                        }

                        if (!req.BussinessType.IsNullOrEmpty())
                        {
                            store.BussinessType = req.BussinessType;
                        }

                        if (!req.BussinessDetail.IsNullOrEmpty())
                        {
                            store.BussinessDetail = req.BussinessDetail;
                        }

                        if (!req.Website.IsNullOrEmpty())
                        {
                            store.Website = req.Website;
                        }

                        if (!req.Facebook.IsNullOrEmpty())
                        {
                            store.Facebook = req.Facebook;
                        }

                        if (!req.Instagram.IsNullOrEmpty())
                        {
                            store.Instagram = req.Instagram;
                        }

                        if (!req.Whatsapp.IsNullOrEmpty())
                        {
                            store.Whatsapp = req.Whatsapp;
                        }

                        // A second commit, covering only the detail row.
                        _context.SaveChanges();
                    }

                    // Reloads the user through the common repository so the response shows the
                    // saved state. .Result blocks until that task completes.
                    var _user = _commonRepository.getUserById(user_id);

                    // data receives whatever getUserById's task produced, rather than the entity
                    // edited above.
                    response.data = _user.Result;
                    response.Status = true;
                    response.Message = "Profile updated successfully";
                }

            }
            catch (Exception ex)
            {
                response.Status = false;
                // Errors from either save or from the reload all arrive here as Status false with
                // the exception message.
                response.Message = ex.Message;
            }

            return Task.FromResult(response);
        }
        /// <summary>
        /// Replaces the stored password hash only when the old password matches it. It reports one
        /// of three outcomes: changed, wrong old password, or user not found.
        /// </summary>
        public Task<BaseResponseModel> changePassword(ChangePasswordReqModel req, int user_id)
        {
            BaseResponseModel response = new BaseResponseModel();

            try
            {
                var user = _context.UUsers.Find(user_id);

                if (user != null)
                {
                    // Compares the plain old password with the stored hash. A mismatch leaves the
                    // row untouched.
                    if (_passwordHelper.VerifyPassword(user.Password, req.OldPassword))
                    {
                        // The new password is hashed the same way as in register, so login can
                        // check it with VerifyPassword.
                        user.Password = _passwordHelper.HashPassword(req.NewPassword);
                        // ModifiedAt is refreshed only when the password actually changes.
                        user.ModifiedAt = DateTime.Now;
                        _context.SaveChanges();
                        response.Status = true;
                        response.Message = "Password chnaged successfully";
                    }
                    else
                    {
                        response.Status = false;
                        // A wrong old password gives Status false without throwing, so callers
                        // must read Status.
                        response.Message = "Old password is wrong.";
                    }
                }
                else
                {
                    response.Status = false;
                    // An unknown id is reported, not thrown.
                    response.Message = "User not found";
                }

            }
            catch (Exception ex)
            {
                response.Status = false;
                response.Message = ex.Message;
            }

            return Task.FromResult(response);
        }

        
        /// <summary>
        /// Inserts a new address owned by user_id. The owner comes from the parameter, not from the
        /// request body, and no limit or duplicate check applies, so every call adds a row.
        /// </summary>
        public Task<BaseResponseModel> createAddress(AddressViewModel req, int user_id)
        {
            BaseResponseModel response = new BaseResponseModel();

            try
            {
                var address = new UAddress();
                // Ownership is set from user_id here. updateAddress and delAddress later find rows
                // only when they match both AddressId and this UserId.
                address.UserId = user_id;
                address.CountryId = req.CountryId;
                address.ProviceId = req.ProviceId;
                address.DivId = req.DivId;
                address.CityId = req.CityId;
                address.ZipCode = req.ZipCode;
                address.NearestLandmark = req.NearestLandmark;
                address.Lat = req.Lat;
                address.Lng = req.Lng;
                address.AddressTitle = req.AddressTitle;
                address.AdressDetail = req.AdressDetail;
                // Both timestamps start equal. updateAddress later moves only ModifiedAt.
                address.CreatedAt = DateTime.Now;
                address.ModifiedAt= DateTime.Now;
                _context.Add(address);

                // Commits right away. A failure, such as an id that breaks a database constraint,
                // surfaces in the catch as Status false.
                _context.SaveChanges();

                response.Status = true;
                response.Message = "Address saved successfully";
            }
            catch (Exception ex)
            {
                response.Status = false;
                response.Message = ex.Message;
            }

            return Task.FromResult(response);

        }

        /// <summary>
        /// Overwrites every field of one of the caller's addresses with the request values. This is
        /// a full replace, not a merge.
        /// </summary>
        public Task<BaseResponseModel> updateAddress(AddressViewModel req, int user_id)
        {
            BaseResponseModel response = new BaseResponseModel();

            try
            {
                // Matches on both AddressId and UserId. An address that exists but belongs to
                // another user is reported as not found, the same as a missing id.
                var address = _context.UAddresses.Where(x => x.AddressId == req.AddressId && x.UserId == user_id).FirstOrDefault();
                if (address == null)
                {
                    response.Status = false;
                    response.Message = "Address not found";
                    return Task.FromResult(response);
                }
                // Assigns the same id the row was just matched on, so ownership cannot change
                // through this method.
                address.UserId = user_id;
                // No field has a null or empty guard. A request that leaves out, for example,
                // ZipCode clears the stored zip code.
                address.CountryId = req.CountryId;
                address.ProviceId = req.ProviceId;
                address.DivId = req.DivId;
                address.CityId = req.CityId;
                address.ZipCode = req.ZipCode;
                address.NearestLandmark = req.NearestLandmark;
                address.Lat = req.Lat;
                address.Lng = req.Lng;
                address.AddressTitle = req.AddressTitle;
                address.AdressDetail = req.AdressDetail;
                // CreatedAt is not touched, so the original creation time survives updates.
                address.ModifiedAt = DateTime.Now;

                _context.SaveChanges();

                response.Status = true;
                response.Message = "Address updated successfully";
            }
            catch (Exception ex)
            {
                response.Status = false;
                response.Message = ex.Message;
            }

            return Task.FromResult(response);

        }

        /// <summary>
        /// Stores a logo path on the user row. The file itself is handled by the caller, and this
        /// method keeps only the docPath string it receives.
        /// </summary>
        public Task<BaseResponseModel> SaveLogo(string docPath, int user_id)
        {
            BaseResponseModel response = new BaseResponseModel();

            try
            {
                var user = _context.UUsers.Find(user_id);
                if (user != null)
                {
                    // Replaces any earlier path. This method does not remove the older file.
                    user.Logo = docPath;
                    user.ModifiedAt = DateTime.Now;
                    _context.SaveChanges();
                    response.Status = true;
                    response.Message = "Logo updated successfully";
                }
                else
                {
                    response.Status = false;
                    response.Message = "User not found";
                }

            }
            catch (Exception ex)
            {
                response.Status = false;
                response.Message = ex.Message;
            }

            return Task.FromResult(response);
        }

        /// <summary>
        /// Hard-deletes one of the caller's addresses. The row is removed, unlike DeleteUser, which
        /// only sets a flag.
        /// </summary>
        public Task<BaseResponseModel> delAddress(int AddressId, int user_id)
        {
            BaseResponseModel response = new BaseResponseModel();

            try
            {
                // Scoped by owner, so another user's address id gives "Address not found".
                var address = _context.UAddresses.Where(x => x.AddressId == AddressId && x.UserId == user_id).FirstOrDefault();

                if (address == null)
                {
                    response.Status = false;
                    response.Message = "Address not found";
                    return Task.FromResult(response);
                }

                // Remove marks the tracked row and SaveChanges issues the delete.
                _context.Remove(address);
                _context.SaveChanges();

                response.Status = true;
                response.Message = "Address deleted successfully";
            }
            catch (Exception ex)
            {
                response.Status = false;
                response.Message = ex.Message;
            }

            return Task.FromResult(response);

        }

        /// <summary>
        /// Lists all addresses of one user with the names of their country, province, division and
        /// city, read from related tables. It returns an empty list with Status true when the user
        /// has none.
        /// </summary>
        public Task<GetAddressResModel> getAddressResModel(int user_id)
        {
            GetAddressResModel response = new GetAddressResModel();

            try
            {
                List<AddressViewModel> AddressViewModels = new List<AddressViewModel>();

                // The four Includes load the related rows in the same query, so the name lookups
                // below need no extra round trips. ToList runs the query once, before the loop.
                foreach (var item in _context.UAddresses.Where(x => x.UserId == user_id).Include(x => x.Country).Include(x => x.Provice).Include(x => x.Div).Include(x => x.City).ToList())
                {
                    var address = new AddressViewModel();
                    address.AddressId = item.AddressId;
                    address.UserId = item.UserId;
                    address.CountryId = item.CountryId;
                    // The ?. operator leaves a name null when the related row is missing, instead
                    // of throwing. The province, division and city names follow the same rule.
                    address.CountryName = item.Country?.Name;
                    address.ProviceId = item.ProviceId;
                    address.ProvinceName = item.Provice?.Name;
                    address.DivId = item.DivId;
                    address.DivName = item.Div?.Name;
                    address.CityId = item.CityId;
                    address.CityName = item.City?.CityName;
                    address.ZipCode = item.ZipCode;
                    address.NearestLandmark = item.NearestLandmark;
                    address.Lat = item.Lat;
                    address.Lng = item.Lng;
                    address.AddressTitle = item.AddressTitle;
                    address.AdressDetail = item.AdressDetail;
                    address.CreatedAt = item.CreatedAt;
                    address.ModifiedAt = item.ModifiedAt;

                    AddressViewModels.Add(address);
                }

                // Status is true whether or not any rows were found. Callers detect "no addresses"
                // by the empty data list.
                response.Status = true;
                response.data = AddressViewModels;
                response.Message = "Address saved successfully";
            }
            catch (Exception ex)
            {
                response.Status = false;
                response.Message = ex.Message;
            }

            return Task.FromResult(response);

        }

        /// <summary>
        /// Records a merchant gallery entry for a file the caller has already stored. Only the
        /// path, type and caption are kept, and no check limits how many entries a user may add.
        /// </summary>
        public Task<BaseResponseModel> AddGallery(string filePath, string caption, string filetype, int user_id)
        {
            BaseResponseModel response = new BaseResponseModel();

            try
            {
                // Thumbnail is not set here, so getMchGallery returns whatever the column holds
                // for rows created through this method.
                var GalleryItem = new UMerchantGallery();
                GalleryItem.UserId = user_id;
                GalleryItem.Filepath=filePath;
                GalleryItem.FileType=filetype;
                GalleryItem.Caption=caption;
                _context.Add(GalleryItem);

                // Commits the new row right away. Failures surface as Status false.
                _context.SaveChanges();

                response.Status = true;
                response.Message = "File saved successfully";
            }
            catch (Exception ex)
            {
                response.Status = false;
                response.Message = ex.Message;
            }

            return Task.FromResult(response);
        }

        /// <summary>
        /// Deletes one gallery entry owned by user_id and reports "File not found" when the id is
        /// missing or belongs to another user.
        /// </summary>
        public Task<BaseResponseModel> delMchGallery(int Id, int user_id)
        {
            BaseResponseModel response = new BaseResponseModel();

            try
            {
                // Scoped on both Id and UserId, as in delAddress.
                var GalleryItem = _context.UMerchantGalleries.Where(x => x.Id == Id && x.UserId == user_id).FirstOrDefault();

                if (GalleryItem == null)
                {
                    response.Status = false;
                    response.Message = "File not found";
                    return Task.FromResult(response);
                }

                // Removes only the database row. Nothing here touches the file at Filepath.
                _context.Remove(GalleryItem);
                _context.SaveChanges();

                response.Status = true;
                response.Message = "File deleted successfully";
            }
            catch (Exception ex)
            {
                response.Status = false;
                response.Message = ex.Message;
            }

            return Task.FromResult(response);

        }

        /// <summary>
        /// Returns every gallery entry of one user as FileViewModel items, with no paging. An empty
        /// list still comes back with Status true.
        /// </summary>
        public Task<GetMerchantGalleryResModel> getMchGallery(int user_id)
        {
            GetMerchantGalleryResModel response = new GetMerchantGalleryResModel();

            try
            {
                List<FileViewModel> fileViewModels = new List<FileViewModel>();

                // ToList materialises all matching rows before the loop maps them.
                foreach (var item in _context.UMerchantGalleries.Where(x => x.UserId == user_id).ToList())
                {
                    var galleryItem = new FileViewModel();

                    galleryItem.Id = item.Id;
                    galleryItem.Filepath=item.Filepath;
                    galleryItem.Caption=item.Caption;
                    galleryItem.Thumbnail=item.Thumbnail;
                    galleryItem.FileType=item.FileType;

                    fileViewModels.Add(galleryItem);
                }

                response.Status = true;
                response.data = fileViewModels;
                response.Message = "successfully";
            }
            catch (Exception ex)
            {
                response.Status = false;
                response.Message = ex.Message;
            }

            return Task.FromResult(response);

        }

        /// <summary>
        /// Fetches a page of users through the GetUsers stored procedure with ActionType 1,
        /// filtered by UserType and IsActive. It maps each DataRow to a UserViewModel and reports
        /// the total row count the procedure returns. Database or mapping errors are rethrown, not
        /// turned into Status false.
        /// </summary>
        public Task<GetUserResModel> getUsers(GetUserReqModel req)
        {
            // Stays 0 when the procedure returns no rows, because it is set only inside the row
            // loop.
            int totalCount = 0;
            GetUserResModel response = new GetUserResModel();
            // The paging inputs are echoed back unchanged, so the response carries the page the
            // caller asked for, even when it is past the last page.
            response.pageNo=req.pageNo;
            response.pageSize=req.pageSize;
            DataTable result = null;
            List<UserViewModel> users = new List<UserViewModel>();
            // SQLHelper is built from the same context, and its _connectionString and _objCommand
            // are passed back into ExecDataTable below. Parameters must therefore be added to its
            // collection before that call.
            SQLHelper sQLHelper = new SQLHelper(_context);
            try
            {
                sQLHelper.StoredProcedureName = "GetUsers";
                // ActionType picks the procedure's mode. The four calls to GetUsers in this class
                // pass 1, 2, 3 and 4.
                sQLHelper.Parameters.Add("@ActionType", SqlDbType.Int).Value = 1;
                sQLHelper.Parameters.Add("@UserType", SqlDbType.Int).Value = req.UserType;
                sQLHelper.Parameters.Add("@IsActive", SqlDbType.Bit).Value = req.IsActive;
                sQLHelper.Parameters.Add("@pageNo", SqlDbType.Int).Value = req.pageNo;
                sQLHelper.Parameters.Add("@pageSize", SqlDbType.Int).Value = req.pageSize;
                // The whole result set is loaded into a DataTable before any mapping starts.
                result = sQLHelper.ExecDataTable(sQLHelper._connectionString, sQLHelper._objCommand);
                // A null table skips mapping and returns an empty list with totalCount 0.
                if (result != null)
                {
                    foreach (DataRow dataRow in result.Rows)
                    {
                        UserViewModel user = new UserViewModel();
                        // Each optional column is read only when it exists and is not empty.
                        // Convert.ToString turns DBNull into an empty string, so NULL values are
                        // skipped and the property keeps its default, whereas Convert.ToBoolean on
                        // DBNull would throw.
                        if (result.Columns.Contains("is_mobile_verified") && !string.IsNullOrEmpty(Convert.ToString(dataRow["is_mobile_verified"])))
                            user.IsMobileVerified = Convert.ToBoolean(dataRow["is_mobile_verified"]);
                        // name and user_id are read with no guard. If either column is absent, the
                        // DataRow indexer throws, and a NULL user_id makes Convert.ToInt32 throw.
                        // country_code, mobile and user_type below follow the same rule.
                        user.Name = Convert.ToString(dataRow["name"]);
                        user.UserId = Convert.ToInt32(dataRow["user_id"]);
                        if (result.Columns.Contains("is_email_verified") && !string.IsNullOrEmpty(Convert.ToString(dataRow["is_email_verified"])))
                            user.IsEmailVerified = Convert.ToBoolean(dataRow["is_email_verified"]);
                        if (result.Columns.Contains("last_email_verified_at") && !string.IsNullOrEmpty(Convert.ToString(dataRow["last_email_verified_at"])))
                            user.LastEmailVerifiedAt = Convert.ToDateTime(dataRow["last_email_verified_at"]);
                        if (result.Columns.Contains("email") && !string.IsNullOrEmpty(Convert.ToString(dataRow["email"])))
                            user.Email = Convert.ToString(dataRow["email"]);
                        user.CountryCode = Convert.ToString(dataRow["country_code"]);
                        user.Mobile = Convert.ToString(dataRow["mobile"]);
                        if (result.Columns.Contains("last_mobile_ver_at") && !string.IsNullOrEmpty(Convert.ToString(dataRow["last_mobile_ver_at"])))
                            user.LastMobileVerAt = Convert.ToDateTime(dataRow["last_mobile_ver_at"]);
                        // user_type is converted to a 16-bit integer, so a value outside the Int16
                        // range throws OverflowException.
                        user.UserType = Convert.ToInt16(dataRow["user_type"]);
                        if (result.Columns.Contains("logo") && !string.IsNullOrEmpty(Convert.ToString(dataRow["logo"])))
                            user.Logo = Convert.ToString(dataRow["logo"]);
                        if (result.Columns.Contains("gender") && !string.IsNullOrEmpty(Convert.ToString(dataRow["gender"])))
                            user.Gender = Convert.ToString(dataRow["gender"]);
                        if (result.Columns.Contains("dob") && !string.IsNullOrEmpty(Convert.ToString(dataRow["dob"])))
                            user.Dob = Convert.ToDateTime(dataRow["dob"]);
                        if (result.Columns.Contains("Country") && !string.IsNullOrEmpty(Convert.ToString(dataRow["Country"])))
                            user.Country = Convert.ToInt32(dataRow["Country"]);
                        if (result.Columns.Contains("Province") && !string.IsNullOrEmpty(Convert.ToString(dataRow["Province"])))
                            user.Province = Convert.ToInt32(dataRow["Province"]);
                        if (result.Columns.Contains("Division") && !string.IsNullOrEmpty(Convert.ToString(dataRow["Division"])))
                            user.Division = Convert.ToInt32(dataRow["Division"]);
                        if (result.Columns.Contains("City") && !string.IsNullOrEmpty(Convert.ToString(dataRow["City"])))
                            user.City = Convert.ToInt32(dataRow["City"]);
                        if (result.Columns.Contains("last_act_at") && !string.IsNullOrEmpty(Convert.ToString(dataRow["last_act_at"])))
                            user.LastActAt = Convert.ToDateTime(dataRow["last_act_at"]);
                        // These five columns are required. A missing column or a NULL in any of
                        // them throws, and the whole page fails.
                        user.IsActive = Convert.ToBoolean(dataRow["is_active"]);
                        user.IsDeactivated = Convert.ToBoolean(dataRow["is_deactivated"]);
                        user.IsDeleted = Convert.ToBoolean(dataRow["is_deleted"]);
                        user.CreatedAt = Convert.ToDateTime(dataRow["created_at"]);
                        user.ModifiedAt = Convert.ToDateTime(dataRow["modified_at"]);
                        // Overwritten on every row, so the value from the last row wins. The
                        // procedure is expected to repeat the same total on each row. For example,
                        // ten rows that all carry 57 give totalCount 57.
                        totalCount = Convert.ToInt32(dataRow["TotalCount"]);
                        // This first group fills only the PascalCase verification properties.
                        if (result.Columns.Contains("is_verfied") && !string.IsNullOrEmpty(Convert.ToString(dataRow["is_verfied"])))
                            user.IsVerfied = Convert.ToBoolean(dataRow["is_verfied"]);
                        if (result.Columns.Contains("verified_by") && !string.IsNullOrEmpty(Convert.ToString(dataRow["verified_by"])))
                            user.VerifiedBy = Convert.ToInt32(dataRow["verified_by"]);
                        if (result.Columns.Contains("verfied_doc") && !string.IsNullOrEmpty(Convert.ToString(dataRow["verfied_doc"])))
                            user.VerfiedDoc = Convert.ToString(dataRow["verfied_doc"]);
                        if (result.Columns.Contains("v_doc_type") && !string.IsNullOrEmpty(Convert.ToString(dataRow["v_doc_type"])))
                            user.VDocType = Convert.ToString(dataRow["v_doc_type"]);
                        if (result.Columns.Contains("v_dtm") && !string.IsNullOrEmpty(Convert.ToString(dataRow["v_dtm"])))
                            user.VDtm = Convert.ToDateTime(dataRow["v_dtm"]);
                        // The same five checks run again. This time they also fill the snake_case
                        // copies, so both property sets end up with the same values.
                        if (result.Columns.Contains("is_verfied") && !string.IsNullOrEmpty(Convert.ToString(dataRow["is_verfied"])))
                        {
                            user.IsVerfied = Convert.ToBoolean(dataRow["is_verfied"]);
                            user.is_verfied = Convert.ToBoolean(dataRow["is_verfied"]);
                        }
                        if (result.Columns.Contains("verified_by") && !string.IsNullOrEmpty(Convert.ToString(dataRow["verified_by"])))
                        {
                            user.VerifiedBy = Convert.ToInt32(dataRow["verified_by"]);
                            user.verified_by = Convert.ToInt32(dataRow["verified_by"]);
                        }
                        if (result.Columns.Contains("verfied_doc") && !string.IsNullOrEmpty(Convert.ToString(dataRow["verfied_doc"])))
                        {
                            user.VerfiedDoc = Convert.ToString(dataRow["verfied_doc"]);
                            user.verfied_doc = Convert.ToString(dataRow["verfied_doc"]);
                        }
                        if (result.Columns.Contains("v_doc_type") && !string.IsNullOrEmpty(Convert.ToString(dataRow["v_doc_type"])))
                        {
                            user.VDocType = Convert.ToString(dataRow["v_doc_type"]);
                            user.v_doc_type = Convert.ToString(dataRow["v_doc_type"]);
                        }
                        if (result.Columns.Contains("v_dtm") && !string.IsNullOrEmpty(Convert.ToString(dataRow["v_dtm"])))
                        {
                            user.VDtm = Convert.ToDateTime(dataRow["v_dtm"]);
                            user.v_dtm = Convert.ToDateTime(dataRow["v_dtm"]);
                        }
                        // Only bussiness_name is checked. When it is present and non-empty,
                        // bussiness_type and bussiness_detail are read directly, so those columns
                        // must exist whenever bussiness_name does.
                        if (result.Columns.Contains("bussiness_name") && !string.IsNullOrEmpty(Convert.ToString(dataRow["bussiness_name"])))
                        {
                            user.BussinessName = Convert.ToString(dataRow["bussiness_name"]);
                            user.BussinessType = Convert.ToString(dataRow["bussiness_type"]);
                            user.BussinessDetail = Convert.ToString(dataRow["bussiness_detail"]);
                        }
                        if (result.Columns.Contains("website") && !string.IsNullOrEmpty(Convert.ToString(dataRow["website"])))
                            user.Website = Convert.ToString(dataRow["website"]);
                        if (result.Columns.Contains("facebook") && !string.IsNullOrEmpty(Convert.ToString(dataRow["facebook"])))
                            user.Facebook = Convert.ToString(dataRow["facebook"]);
                        if (result.Columns.Contains("instagram") && !string.IsNullOrEmpty(Convert.ToString(dataRow["instagram"])))
                            user.Instagram = Convert.ToString(dataRow["instagram"]);
                        if (result.Columns.Contains("whatsapp") && !string.IsNullOrEmpty(Convert.ToString(dataRow["whatsapp"])))
                            user.Whatsapp = Convert.ToString(dataRow["whatsapp"]);
                        // Every row becomes one view model in the procedure's order. No sorting or
                        // de-duplication happens here.
                        users.Add(user);
                    }
                }
                response.totalCount = totalCount;
                response.data = users;
            }
            catch (Exception ex)
            {
                // Rethrows, so callers see the exception rather than a Status false response.
                throw ex;
            }
            return Task.FromResult(response);
        }

        public Task<GetUserResModel> getUsersByCreatedId(GetUserReqModel req)
        {
            int totalCount = 0;
            GetUserResModel response = new GetUserResModel();
            response.pageNo = req.pageNo;
            response.pageSize = req.pageSize;
            DataTable result = null;
            List<UserViewModel> users = new List<UserViewModel>();
            SQLHelper sQLHelper = new SQLHelper(_context);
            try
            {
                sQLHelper.StoredProcedureName = "GetUsers";
                // Mode 3 of the GetUsers procedure. The row handling below matches getUsers line
                // for line.
                sQLHelper.Parameters.Add("@ActionType", SqlDbType.Int).Value = 3;
                sQLHelper.Parameters.Add("@UserType", SqlDbType.Int).Value = req.UserType;
                // Taken from req.createdBy. getUsers does not send this parameter.
                sQLHelper.Parameters.Add("@createdBy", SqlDbType.Int).Value = req.createdBy;
                sQLHelper.Parameters.Add("@IsActive", SqlDbType.Bit).Value = req.IsActive;
                sQLHelper.Parameters.Add("@pageNo", SqlDbType.Int).Value = req.pageNo;
                sQLHelper.Parameters.Add("@pageSize", SqlDbType.Int).Value = req.pageSize;
                result = sQLHelper.ExecDataTable(sQLHelper._connectionString, sQLHelper._objCommand);
                if (result != null)
                {
                    foreach (DataRow dataRow in result.Rows)
                    {
                        UserViewModel user = new UserViewModel();
                        if (result.Columns.Contains("is_mobile_verified") && !string.IsNullOrEmpty(Convert.ToString(dataRow["is_mobile_verified"])))
                            user.IsMobileVerified = Convert.ToBoolean(dataRow["is_mobile_verified"]);
                        user.Name = Convert.ToString(dataRow["name"]);
                        user.UserId = Convert.ToInt32(dataRow["user_id"]);
                        if (result.Columns.Contains("is_email_verified") && !string.IsNullOrEmpty(Convert.ToString(dataRow["is_email_verified"])))
                            user.IsEmailVerified = Convert.ToBoolean(dataRow["is_email_verified"]);
                        if (result.Columns.Contains("last_email_verified_at") && !string.IsNullOrEmpty(Convert.ToString(dataRow["last_email_verified_at"])))
                            user.LastEmailVerifiedAt = Convert.ToDateTime(dataRow["last_email_verified_at"]);
                        if (result.Columns.Contains("email") && !string.IsNullOrEmpty(Convert.ToString(dataRow["email"])))
                            user.Email = Convert.ToString(dataRow["email"]);
                        user.CountryCode = Convert.ToString(dataRow["country_code"]);
                        user.Mobile = Convert.ToString(dataRow["mobile"]);
                        if (result.Columns.Contains("last_mobile_ver_at") && !string.IsNullOrEmpty(Convert.ToString(dataRow["last_mobile_ver_at"])))
                            user.LastMobileVerAt = Convert.ToDateTime(dataRow["last_mobile_ver_at"]);
                        user.UserType = Convert.ToInt16(dataRow["user_type"]);
                        if (result.Columns.Contains("logo") && !string.IsNullOrEmpty(Convert.ToString(dataRow["logo"])))
                            user.Logo = Convert.ToString(dataRow["logo"]);
                        if (result.Columns.Contains("gender") && !string.IsNullOrEmpty(Convert.ToString(dataRow["gender"])))
                            user.Gender = Convert.ToString(dataRow["gender"]);
                        if (result.Columns.Contains("dob") && !string.IsNullOrEmpty(Convert.ToString(dataRow["dob"])))
                            user.Dob = Convert.ToDateTime(dataRow["dob"]);
                        if (result.Columns.Contains("Country") && !string.IsNullOrEmpty(Convert.ToString(dataRow["Country"])))
                            user.Country = Convert.ToInt32(dataRow["Country"]);
                        if (result.Columns.Contains("Province") && !string.IsNullOrEmpty(Convert.ToString(dataRow["Province"])))
                            user.Province = Convert.ToInt32(dataRow["Province"]);
                        if (result.Columns.Contains("Division") && !string.IsNullOrEmpty(Convert.ToString(dataRow["Division"])))
                            user.Division = Convert.ToInt32(dataRow["Division"]);
                        if (result.Columns.Contains("City") && !string.IsNullOrEmpty(Convert.ToString(dataRow["City"])))
                            user.City = Convert.ToInt32(dataRow["City"]);
                        if (result.Columns.Contains("last_act_at") && !string.IsNullOrEmpty(Convert.ToString(dataRow["last_act_at"])))
                            user.LastActAt = Convert.ToDateTime(dataRow["last_act_at"]);
                        user.IsActive = Convert.ToBoolean(dataRow["is_active"]);
                        user.IsDeactivated = Convert.ToBoolean(dataRow["is_deactivated"]);
                        user.IsDeleted = Convert.ToBoolean(dataRow["is_deleted"]);
                        user.CreatedAt = Convert.ToDateTime(dataRow["created_at"]);
                        user.ModifiedAt = Convert.ToDateTime(dataRow["modified_at"]);
                        // As in getUsers, the last row's TotalCount becomes the total, and it
                        // stays 0 when there are no rows.
                        totalCount = Convert.ToInt32(dataRow["TotalCount"]);
                        if (result.Columns.Contains("is_verfied") && !string.IsNullOrEmpty(Convert.ToString(dataRow["is_verfied"])))
                            user.IsVerfied = Convert.ToBoolean(dataRow["is_verfied"]);
                        if (result.Columns.Contains("verified_by") && !string.IsNullOrEmpty(Convert.ToString(dataRow["verified_by"])))
                            user.VerifiedBy = Convert.ToInt32(dataRow["verified_by"]);
                        if (result.Columns.Contains("verfied_doc") && !string.IsNullOrEmpty(Convert.ToString(dataRow["verfied_doc"])))
                            user.VerfiedDoc = Convert.ToString(dataRow["verfied_doc"]);
                        if (result.Columns.Contains("v_doc_type") && !string.IsNullOrEmpty(Convert.ToString(dataRow["v_doc_type"])))
                            user.VDocType = Convert.ToString(dataRow["v_doc_type"]);
                        if (result.Columns.Contains("v_dtm") && !string.IsNullOrEmpty(Convert.ToString(dataRow["v_dtm"])))
                            user.VDtm = Convert.ToDateTime(dataRow["v_dtm"]);
                        if (result.Columns.Contains("is_verfied") && !string.IsNullOrEmpty(Convert.ToString(dataRow["is_verfied"])))
                        {
                            user.IsVerfied = Convert.ToBoolean(dataRow["is_verfied"]);
                            user.is_verfied = Convert.ToBoolean(dataRow["is_verfied"]);
                        }
                        if (result.Columns.Contains("verified_by") && !string.IsNullOrEmpty(Convert.ToString(dataRow["verified_by"])))
                        {
                            user.VerifiedBy = Convert.ToInt32(dataRow["verified_by"]);
                            user.verified_by = Convert.ToInt32(dataRow["verified_by"]);
                        }
                        if (result.Columns.Contains("verfied_doc") && !string.IsNullOrEmpty(Convert.ToString(dataRow["verfied_doc"])))
                        {
                            user.VerfiedDoc = Convert.ToString(dataRow["verfied_doc"]);
                            user.verfied_doc = Convert.ToString(dataRow["verfied_doc"]);
                        }
                        if (result.Columns.Contains("v_doc_type") && !string.IsNullOrEmpty(Convert.ToString(dataRow["v_doc_type"])))
                        {
                            user.VDocType = Convert.ToString(dataRow["v_doc_type"]);
                            user.v_doc_type = Convert.ToString(dataRow["v_doc_type"]);
                        }
                        if (result.Columns.Contains("v_dtm") && !string.IsNullOrEmpty(Convert.ToString(dataRow["v_dtm"])))
                        {
                            user.VDtm = Convert.ToDateTime(dataRow["v_dtm"]);
                            user.v_dtm = Convert.ToDateTime(dataRow["v_dtm"]);
                        }
                        if (result.Columns.Contains("bussiness_name") && !string.IsNullOrEmpty(Convert.ToString(dataRow["bussiness_name"])))
                        {
                            user.BussinessName = Convert.ToString(dataRow["bussiness_name"]);
                            user.BussinessType = Convert.ToString(dataRow["bussiness_type"]);
                            user.BussinessDetail = Convert.ToString(dataRow["bussiness_detail"]);
                        }
                        if (result.Columns.Contains("website") && !string.IsNullOrEmpty(Convert.ToString(dataRow["website"])))
                            user.Website = Convert.ToString(dataRow["website"]);
                        if (result.Columns.Contains("facebook") && !string.IsNullOrEmpty(Convert.ToString(dataRow["facebook"])))
                            user.Facebook = Convert.ToString(dataRow["facebook"]);
                        if (result.Columns.Contains("instagram") && !string.IsNullOrEmpty(Convert.ToString(dataRow["instagram"])))
                            user.Instagram = Convert.ToString(dataRow["instagram"]);
                        if (result.Columns.Contains("whatsapp") && !string.IsNullOrEmpty(Convert.ToString(dataRow["whatsapp"])))
                            user.Whatsapp = Convert.ToString(dataRow["whatsapp"]);
                        users.Add(user);
                    }
                }
                response.totalCount = totalCount;
                response.data = users;
            }
            catch (Exception ex)
            {
                // Errors propagate to the caller.
                throw ex;
            }
            return Task.FromResult(response);
        }

        /// <summary>
        /// Runs GetUsers with ActionType 4, passing the same createdBy, type, active and paging
        /// parameters as getUsersByCreatedId. Besides the usual user fields, it maps three extra
        /// columns: TotalRooms, CreatedByName and parent_id.
        /// </summary>
        public Task<GetUserResModel> getMerchantsByFranchiseId(GetUserReqModel req)
        {
            int totalCount = 0;
            GetUserResModel response = new GetUserResModel();
            response.pageNo = req.pageNo;
            response.pageSize = req.pageSize;
            DataTable result = null;
            List<UserViewModel> users = new List<UserViewModel>();
            SQLHelper sQLHelper = new SQLHelper(_context);
            try
            {
                sQLHelper.StoredProcedureName = "GetUsers";
                // Mode 4 of the GetUsers procedure.
                sQLHelper.Parameters.Add("@ActionType", SqlDbType.Int).Value = 4;
                sQLHelper.Parameters.Add("@UserType", SqlDbType.Int).Value = req.UserType;
                sQLHelper.Parameters.Add("@createdBy", SqlDbType.Int).Value = req.createdBy;
                sQLHelper.Parameters.Add("@IsActive", SqlDbType.Bit).Value = req.IsActive;
                sQLHelper.Parameters.Add("@pageNo", SqlDbType.Int).Value = req.pageNo;
                sQLHelper.Parameters.Add("@pageSize", SqlDbType.Int).Value = req.pageSize;
                result = sQLHelper.ExecDataTable(sQLHelper._connectionString, sQLHelper._objCommand);
                if (result != null)
                {
                    foreach (DataRow dataRow in result.Rows)
                    {
                        UserViewModel user = new UserViewModel();
                        if (result.Columns.Contains("is_mobile_verified") && !string.IsNullOrEmpty(Convert.ToString(dataRow["is_mobile_verified"])))
                            user.IsMobileVerified = Convert.ToBoolean(dataRow["is_mobile_verified"]);
                        // These three columns are read only by this method. Each is guarded like
                        // the other optional columns, so a result set without them leaves the
                        // properties at their defaults.
                        if (result.Columns.Contains("TotalRooms") && !string.IsNullOrEmpty(Convert.ToString(dataRow["TotalRooms"])))
                            user.TotalRooms = Convert.ToInt32(dataRow["TotalRooms"]);
                        if (result.Columns.Contains("CreatedByName") && !string.IsNullOrEmpty(Convert.ToString(dataRow["CreatedByName"])))
                            user.CreatedByName = Convert.ToString(dataRow["CreatedByName"]);
                        if (result.Columns.Contains("parent_id") && !string.IsNullOrEmpty(Convert.ToString(dataRow["parent_id"])))
                            user.parent_id = Convert.ToInt32(dataRow["parent_id"]);
                        user.Name = Convert.ToString(dataRow["name"]);
                        user.UserId = Convert.ToInt32(dataRow["user_id"]);
                        if (result.Columns.Contains("is_email_verified") && !string.IsNullOrEmpty(Convert.ToString(dataRow["is_email_verified"])))
                            user.IsEmailVerified = Convert.ToBoolean(dataRow["is_email_verified"]);
                        if (result.Columns.Contains("last_email_verified_at") && !string.IsNullOrEmpty(Convert.ToString(dataRow["last_email_verified_at"])))
                            user.LastEmailVerifiedAt = Convert.ToDateTime(dataRow["last_email_verified_at"]);
                        if (result.Columns.Contains("email") && !string.IsNullOrEmpty(Convert.ToString(dataRow["email"])))
                            user.Email = Convert.ToString(dataRow["email"]);
                        user.CountryCode = Convert.ToString(dataRow["country_code"]);
                        user.Mobile = Convert.ToString(dataRow["mobile"]);
                        if (result.Columns.Contains("last_mobile_ver_at") && !string.IsNullOrEmpty(Convert.ToString(dataRow["last_mobile_ver_at"])))
                            user.LastMobileVerAt = Convert.ToDateTime(dataRow["last_mobile_ver_at"]);
                        // As in getUsers, user_type is converted to a 16-bit integer.
                        user.UserType = Convert.ToInt16(dataRow["user_type"]);
                        if (result.Columns.Contains("logo") && !string.IsNullOrEmpty(Convert.ToString(dataRow["logo"])))
                            user.Logo = Convert.ToString(dataRow["logo"]);
                        if (result.Columns.Contains("gender") && !string.IsNullOrEmpty(Convert.ToString(dataRow["gender"])))
                            user.Gender = Convert.ToString(dataRow["gender"]);
                        if (result.Columns.Contains("dob") && !string.IsNullOrEmpty(Convert.ToString(dataRow["dob"])))
                            user.Dob = Convert.ToDateTime(dataRow["dob"]);
                        if (result.Columns.Contains("Country") && !string.IsNullOrEmpty(Convert.ToString(dataRow["Country"])))
                            user.Country = Convert.ToInt32(dataRow["Country"]);
                        if (result.Columns.Contains("Province") && !string.IsNullOrEmpty(Convert.ToString(dataRow["Province"])))
                            user.Province = Convert.ToInt32(dataRow["Province"]);
                        if (result.Columns.Contains("Division") && !string.IsNullOrEmpty(Convert.ToString(dataRow["Division"])))
                            user.Division = Convert.ToInt32(dataRow["Division"]);
                        if (result.Columns.Contains("City") && !string.IsNullOrEmpty(Convert.ToString(dataRow["City"])))
                            user.City = Convert.ToInt32(dataRow["City"]);
                        if (result.Columns.Contains("last_act_at") && !string.IsNullOrEmpty(Convert.ToString(dataRow["last_act_at"])))
                            user.LastActAt = Convert.ToDateTime(dataRow["last_act_at"]);
                        user.IsActive = Convert.ToBoolean(dataRow["is_active"]);
                        user.IsDeactivated = Convert.ToBoolean(dataRow["is_deactivated"]);
                        user.IsDeleted = Convert.ToBoolean(dataRow["is_deleted"]);
                        user.CreatedAt = Convert.ToDateTime(dataRow["created_at"]);
                        user.ModifiedAt = Convert.ToDateTime(dataRow["modified_at"]);
                        // The last row's TotalCount wins, as in the other list methods.
                        totalCount = Convert.ToInt32(dataRow["TotalCount"]);
                        if (result.Columns.Contains("is_verfied") && !string.IsNullOrEmpty(Convert.ToString(dataRow["is_verfied"])))
                            user.IsVerfied = Convert.ToBoolean(dataRow["is_verfied"]);
                        if (result.Columns.Contains("verified_by") && !string.IsNullOrEmpty(Convert.ToString(dataRow["verified_by"])))
                            user.VerifiedBy = Convert.ToInt32(dataRow["verified_by"]);
                        if (result.Columns.Contains("verfied_doc") && !string.IsNullOrEmpty(Convert.ToString(dataRow["verfied_doc"])))
                            user.VerfiedDoc = Convert.ToString(dataRow["verfied_doc"]);
                        if (result.Columns.Contains("v_doc_type") && !string.IsNullOrEmpty(Convert.ToString(dataRow["v_doc_type"])))
                            user.VDocType = Convert.ToString(dataRow["v_doc_type"]);
                        if (result.Columns.Contains("v_dtm") && !string.IsNullOrEmpty(Convert.ToString(dataRow["v_dtm"])))
                            user.VDtm = Convert.ToDateTime(dataRow["v_dtm"]);
                        if (result.Columns.Contains("is_verfied") && !string.IsNullOrEmpty(Convert.ToString(dataRow["is_verfied"])))
                        {
                            user.IsVerfied = Convert.ToBoolean(dataRow["is_verfied"]);
                            user.is_verfied = Convert.ToBoolean(dataRow["is_verfied"]);
                        }
                        if (result.Columns.Contains("verified_by") && !string.IsNullOrEmpty(Convert.ToString(dataRow["verified_by"])))
                        {
                            user.VerifiedBy = Convert.ToInt32(dataRow["verified_by"]);
                            user.verified_by = Convert.ToInt32(dataRow["verified_by"]);
                        }
                        if (result.Columns.Contains("verfied_doc") && !string.IsNullOrEmpty(Convert.ToString(dataRow["verfied_doc"])))
                        {
                            user.VerfiedDoc = Convert.ToString(dataRow["verfied_doc"]);
                            user.verfied_doc = Convert.ToString(dataRow["verfied_doc"]);
                        }
                        if (result.Columns.Contains("v_doc_type") && !string.IsNullOrEmpty(Convert.ToString(dataRow["v_doc_type"])))
                        {
                            user.VDocType = Convert.ToString(dataRow["v_doc_type"]);
                            user.v_doc_type = Convert.ToString(dataRow["v_doc_type"]);
                        }
                        if (result.Columns.Contains("v_dtm") && !string.IsNullOrEmpty(Convert.ToString(dataRow["v_dtm"])))
                        {
                            user.VDtm = Convert.ToDateTime(dataRow["v_dtm"]);
                            user.v_dtm = Convert.ToDateTime(dataRow["v_dtm"]);
                        }
                        // As in getUsers, bussiness_type and bussiness_detail are read whenever
                        // bussiness_name is present.
                        if (result.Columns.Contains("bussiness_name") && !string.IsNullOrEmpty(Convert.ToString(dataRow["bussiness_name"])))
                        {
                            user.BussinessName = Convert.ToString(dataRow["bussiness_name"]);
                            user.BussinessType = Convert.ToString(dataRow["bussiness_type"]);
                            user.BussinessDetail = Convert.ToString(dataRow["bussiness_detail"]);
                        }
                        if (result.Columns.Contains("website") && !string.IsNullOrEmpty(Convert.ToString(dataRow["website"])))
                            user.Website = Convert.ToString(dataRow["website"]);
                        if (result.Columns.Contains("facebook") && !string.IsNullOrEmpty(Convert.ToString(dataRow["facebook"])))
                            user.Facebook = Convert.ToString(dataRow["facebook"]);
                        if (result.Columns.Contains("instagram") && !string.IsNullOrEmpty(Convert.ToString(dataRow["instagram"])))
                            user.Instagram = Convert.ToString(dataRow["instagram"]);
                        if (result.Columns.Contains("whatsapp") && !string.IsNullOrEmpty(Convert.ToString(dataRow["whatsapp"])))
                            user.Whatsapp = Convert.ToString(dataRow["whatsapp"]);
                        users.Add(user);
                    }
                }
                response.totalCount = totalCount;
                response.data = users;
            }
            catch (Exception ex)
            {
                // Errors propagate to the caller.
                throw ex;
            }
            return Task.FromResult(response);
        }
         
        /// <summary>
        /// Sets IsActive on one user to the requested value. login then reads this flag and refuses
        /// entry when it is false.
        /// </summary>
        public Task<BaseResponseModel> UpdateUserActiveStatus(UpdateUserStatusReqModel req)
        {
            BaseResponseModel response = new BaseResponseModel();

            try
            {
                // If no user has this id, the next line dereferences null. The resulting exception
                // lands in the catch, and the method returns Status false with that exception's
                // message.
                var user = _context.UUsers.Where(x => x.UserId == req.user_id).FirstOrDefault();
                user.IsActive = req.is_active;
                // Only IsActive changes. ModifiedAt is not refreshed here, unlike changePassword
                // and SaveLogo.
                _context.SaveChanges();

                response.Status = true;
                response.Message = "Status updated successfully.";
            }
            catch (Exception ex)
            {
                response.Status = false;
                response.Message = ex.Message;
            }

            return Task.FromResult(response);
        }

        /// <summary>
        /// Soft delete: it sets IsDeleted and keeps the row. register then lets the email be
        /// reused, and login reports the deleted message when no live account shares that email.
        /// </summary>
        public Task<BaseResponseModel> DeleteUser(int user_id)
        {
            BaseResponseModel response = new BaseResponseModel();

            try
            {
                // A missing user leads to a null dereference on the next line, which is caught and
                // returned as Status false with the exception message.
                var user = _context.UUsers.Where(x => x.UserId == user_id).FirstOrDefault();
                user.IsDeleted = true;
                _context.SaveChanges();

                response.Status = true;
                response.Message = "Deleted successfully.";
            }
            catch (Exception ex)
            {
                response.Status = false;
                response.Message = ex.Message;
            }

            return Task.FromResult(response);
        }

        /// <summary>
        /// Loads one user through the GetUserById stored procedure with ActionType 1 and returns it
        /// in a list. The list is empty when nothing matches. Unlike the paged list methods, it
        /// also maps location names, and UpdateProfile goes through the common repository's own
        /// getUserById to build its response.
        /// </summary>
        public Task<GetUserResModel> getUserById(int user_id)
        {
            GetUserResModel response = new GetUserResModel();
            DataTable result = null;
            List<UserViewModel> users = new List<UserViewModel>();
            SQLHelper sQLHelper = new SQLHelper(_context);
            try
            {
                // There are no paging parameters, and pageNo, pageSize and totalCount are left at
                // their defaults on the response.
                sQLHelper.StoredProcedureName = "GetUserById";
                sQLHelper.Parameters.Add("@ActionType", SqlDbType.Int).Value = 1;
                sQLHelper.Parameters.Add("@UserId", SqlDbType.Int).Value = user_id;
                result = sQLHelper.ExecDataTable(sQLHelper._connectionString, sQLHelper._objCommand);
                if (result != null)
                {
                    foreach (DataRow dataRow in result.Rows)
                    {
                        UserViewModel user = new UserViewModel();
                        if (result.Columns.Contains("is_mobile_verified") && !string.IsNullOrEmpty(Convert.ToString(dataRow["is_mobile_verified"])))
                            user.IsMobileVerified = Convert.ToBoolean(dataRow["is_mobile_verified"]);
                        user.Name = Convert.ToString(dataRow["name"]);
                        user.UserId = Convert.ToInt32(dataRow["user_id"]);
                        if (result.Columns.Contains("is_email_verified") && !string.IsNullOrEmpty(Convert.ToString(dataRow["is_email_verified"])))
                            user.IsEmailVerified = Convert.ToBoolean(dataRow["is_email_verified"]);
                        if (result.Columns.Contains("last_email_verified_at") && !string.IsNullOrEmpty(Convert.ToString(dataRow["last_email_verified_at"])))
                            user.LastEmailVerifiedAt = Convert.ToDateTime(dataRow["last_email_verified_at"]);
                        if (result.Columns.Contains("email") && !string.IsNullOrEmpty(Convert.ToString(dataRow["email"])))
                            user.Email = Convert.ToString(dataRow["email"]);
                        user.CountryCode = Convert.ToString(dataRow["country_code"]);
                        user.Mobile = Convert.ToString(dataRow["mobile"]);
                        if (result.Columns.Contains("last_mobile_ver_at") && !string.IsNullOrEmpty(Convert.ToString(dataRow["last_mobile_ver_at"])))
                            user.LastMobileVerAt = Convert.ToDateTime(dataRow["last_mobile_ver_at"]);
                        user.UserType = Convert.ToInt16(dataRow["user_type"]);
                        if (result.Columns.Contains("logo") && !string.IsNullOrEmpty(Convert.ToString(dataRow["logo"])))
                            user.Logo = Convert.ToString(dataRow["logo"]);
                        if (result.Columns.Contains("gender") && !string.IsNullOrEmpty(Convert.ToString(dataRow["gender"])))
                            user.Gender = Convert.ToString(dataRow["gender"]);
                        if (result.Columns.Contains("dob") && !string.IsNullOrEmpty(Convert.ToString(dataRow["dob"])))
                            user.Dob = Convert.ToDateTime(dataRow["dob"]);
                        // The name is read inside the same guard as the id, so CountryName must
                        // exist whenever Country is present and non-empty. A NULL name becomes an
                        // empty string through Convert.ToString.
                        if (result.Columns.Contains("Country") && !string.IsNullOrEmpty(Convert.ToString(dataRow["Country"])))
                        {
                            user.Country = Convert.ToInt32(dataRow["Country"]);
                            user.CountryName = Convert.ToString(dataRow["CountryName"]);
                        }
                             
                        if (result.Columns.Contains("Province") && !string.IsNullOrEmpty(Convert.ToString(dataRow["Province"])))
                        {
                            user.Province = Convert.ToInt32(dataRow["Province"]);
                            user.ProvinceName = Convert.ToString(dataRow["ProvinceName"]);
                        }
                        if (result.Columns.Contains("Division") && !string.IsNullOrEmpty(Convert.ToString(dataRow["Division"])))
                        {
                            user.Division = Convert.ToInt32(dataRow["Division"]);
                            // The division name is read from a column named DivName into
                            // DivisionName, while the other three names use the column name that
                            // matches the property.
                            user.DivisionName = Convert.ToString(dataRow["DivName"]);
                        }
                        if (result.Columns.Contains("City") && !string.IsNullOrEmpty(Convert.ToString(dataRow["City"])))
                        {
                            user.City = Convert.ToInt32(dataRow["City"]);
                            user.CityName = Convert.ToString(dataRow["CityName"]);
                        }
                        if (result.Columns.Contains("last_act_at") && !string.IsNullOrEmpty(Convert.ToString(dataRow["last_act_at"])))
                            user.LastActAt = Convert.ToDateTime(dataRow["last_act_at"]);
                        user.IsActive = Convert.ToBoolean(dataRow["is_active"]);
                        user.IsDeactivated = Convert.ToBoolean(dataRow["is_deactivated"]);
                        user.IsDeleted = Convert.ToBoolean(dataRow["is_deleted"]);
                        user.CreatedAt = Convert.ToDateTime(dataRow["created_at"]);
                        user.ModifiedAt = Convert.ToDateTime(dataRow["modified_at"]);
                        // Here the verification fields are mapped only once, into both property
                        // sets, and no TotalCount column is read.
                        if (result.Columns.Contains("is_verfied") && !string.IsNullOrEmpty(Convert.ToString(dataRow["is_verfied"])))
                        {
                            user.IsVerfied = Convert.ToBoolean(dataRow["is_verfied"]);
                            user.is_verfied = Convert.ToBoolean(dataRow["is_verfied"]);
                        }
                        if (result.Columns.Contains("verified_by") && !string.IsNullOrEmpty(Convert.ToString(dataRow["verified_by"])))
                        {
                            user.VerifiedBy = Convert.ToInt32(dataRow["verified_by"]);
                            user.verified_by = Convert.ToInt32(dataRow["verified_by"]);
                        }
                        if (result.Columns.Contains("verfied_doc") && !string.IsNullOrEmpty(Convert.ToString(dataRow["verfied_doc"])))
                        {
                            user.VerfiedDoc = Convert.ToString(dataRow["verfied_doc"]);
                            user.verfied_doc = Convert.ToString(dataRow["verfied_doc"]);
                        }
                        if (result.Columns.Contains("v_doc_type") && !string.IsNullOrEmpty(Convert.ToString(dataRow["v_doc_type"])))
                        {
                            user.VDocType = Convert.ToString(dataRow["v_doc_type"]);
                            user.v_doc_type = Convert.ToString(dataRow["v_doc_type"]);
                        }
                        if (result.Columns.Contains("v_dtm") && !string.IsNullOrEmpty(Convert.ToString(dataRow["v_dtm"])))
                        {
                            user.VDtm = Convert.ToDateTime(dataRow["v_dtm"]);
                            user.v_dtm = Convert.ToDateTime(dataRow["v_dtm"]);
                        }
                        if (result.Columns.Contains("bussiness_name") && !string.IsNullOrEmpty(Convert.ToString(dataRow["bussiness_name"])))
                        {
                            user.BussinessName = Convert.ToString(dataRow["bussiness_name"]);
                            user.BussinessType = Convert.ToString(dataRow["bussiness_type"]);
                            user.BussinessDetail = Convert.ToString(dataRow["bussiness_detail"]);
                        }
                        if (result.Columns.Contains("website") && !string.IsNullOrEmpty(Convert.ToString(dataRow["website"])))
                            user.Website = Convert.ToString(dataRow["website"]);
                        if (result.Columns.Contains("facebook") && !string.IsNullOrEmpty(Convert.ToString(dataRow["facebook"])))
                            user.Facebook = Convert.ToString(dataRow["facebook"]);
                        if (result.Columns.Contains("instagram") && !string.IsNullOrEmpty(Convert.ToString(dataRow["instagram"])))
                            user.Instagram = Convert.ToString(dataRow["instagram"]);
                        if (result.Columns.Contains("whatsapp") && !string.IsNullOrEmpty(Convert.ToString(dataRow["whatsapp"])))
                            user.Whatsapp = Convert.ToString(dataRow["whatsapp"]);
                        users.Add(user);
                    }
                }
                // Every row is returned. Callers that expect one user take the list.
                response.data = users;
            }
            catch (Exception ex)
            {
                // Errors propagate to the caller.
                throw ex;
            }
            return Task.FromResult(response);
        }

        /// <summary>
        /// Creates a user by calling GetUsers with ActionType 2, so the insert happens inside the
        /// stored procedure, not through the context. The outcome is read back from Status and
        /// Message columns in the procedure's result, and database errors are rethrown.
        /// </summary>
        public Task<BaseResponseModel> createUser(CreateUserReqModel req)
        {
            BaseResponseModel response = new BaseResponseModel();
            DataTable result = null;
            SQLHelper sQLHelper = new SQLHelper(_context);
            try
            {
                sQLHelper.StoredProcedureName = "GetUsers";
                sQLHelper.Parameters.Add("@ActionType", SqlDbType.Int).Value = 2;
                sQLHelper.Parameters.Add("@UserType", SqlDbType.Int).Value = req.UserType;
                // Fixed values fill the paging and active parameters in this mode. The request
                // does not control them.
                sQLHelper.Parameters.Add("@IsActive", SqlDbType.Bit).Value = true;
                sQLHelper.Parameters.Add("@pageNo", SqlDbType.Int).Value = 1;
                sQLHelper.Parameters.Add("@pageSize", SqlDbType.Int).Value = 100;
                // ParentId is sent as NVarChar, while the other ids go as Int.
                sQLHelper.Parameters.Add("@ParentId", SqlDbType.NVarChar).Value = req.ParentId;
                sQLHelper.Parameters.Add("@name", SqlDbType.NVarChar).Value = req.Name;
                sQLHelper.Parameters.Add("@email", SqlDbType.NVarChar).Value = req.Email;
                // country_code is declared as Int here, whereas register stores CountryCode
                // straight from the request, and the list methods read it back as a string.
                sQLHelper.Parameters.Add("@country_code", SqlDbType.Int).Value = req.CountryCode;
                sQLHelper.Parameters.Add("@mobile", SqlDbType.NVarChar).Value = req.Mobile;
                // The password is hashed before it leaves this process, in the same way as
                // register, so login's VerifyPassword can check accounts made either way.
                sQLHelper.Parameters.Add("@password", SqlDbType.NVarChar).Value = _passwordHelper.HashPassword(req.Password);
                sQLHelper.Parameters.Add("@country", SqlDbType.Int).Value = req.Country;
                sQLHelper.Parameters.Add("@province", SqlDbType.Int).Value = req.Province;
                sQLHelper.Parameters.Add("@division", SqlDbType.Int).Value = req.Division;
                sQLHelper.Parameters.Add("@city", SqlDbType.Int).Value = req.City;
                // The creator id comes from req.UserId and is sent as @createdBy. The ActionType 3
                // and 4 queries take a parameter of the same name.
                sQLHelper.Parameters.Add("@createdBy", SqlDbType.Int).Value = req.UserId;
                sQLHelper.Parameters.Add("@roomBookingPercentage", SqlDbType.Int).Value = req.RoomBookingPercentage;
                sQLHelper.Parameters.Add("@businessName", SqlDbType.NVarChar).Value = req.BussinessName;
                sQLHelper.Parameters.Add("@businessType", SqlDbType.NVarChar).Value = req.BussinessType;
                sQLHelper.Parameters.Add("@businessDetail", SqlDbType.NVarChar).Value = req.BussinessDetail;
               
                result = sQLHelper.ExecDataTable(sQLHelper._connectionString, sQLHelper._objCommand);
                if (result != null)
                {
                    // Each row overwrites Status and Message, so the last row wins. With no rows,
                    // or without those columns, the response keeps BaseResponseModel's defaults.
                    foreach (DataRow dataRow in result.Rows)
                    {
                        if (result.Columns.Contains("Status") && !string.IsNullOrEmpty(Convert.ToString(dataRow["Status"])))
                            response.Status = Convert.ToBoolean(dataRow["Status"]);
                        if (result.Columns.Contains("Message") && !string.IsNullOrEmpty(Convert.ToString(dataRow["Message"])))
                            response.Message = Convert.ToString(dataRow["Message"]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Database errors propagate. A refusal from the procedure comes back only through
                // the Status and Message columns.
                throw ex;
            }
            return Task.FromResult(response);
        }
    }
}
