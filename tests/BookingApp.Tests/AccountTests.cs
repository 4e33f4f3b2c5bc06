using System.Net;
using System.Text.Json;
using BookingApp.Data.DatabaseContexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace BookingApp.Tests;

/// <summary>
/// Tests in the "api" collection share one ApiFixture instance and are not run in parallel with
/// each other, so they see each other's data.
/// </summary>
[Collection("api")]
public class AccountTests
{
    private readonly ApiFixture _fixture;

    public AccountTests(ApiFixture fixture)
    {
        _fixture = fixture;
    }

    private static object NewUser(string name, int parentId = 0) => new
    {
        name,
        email = $"{name.Replace(" ", "")}{Guid.NewGuid():N}@example.test",
        countryCode = "+1",
        mobile = "5550101",
        password = "Secret123",
        parentId,
        bussinessName = name + " Ltd"
    };

    /// <summary>
    /// Creates the user, then finds its id by email in the creator's list, because only the create
    /// response's status is checked.
    /// </summary>
    private static async Task<int> CreatedId(Api admin, string action, object user)
    {
        Assert.True((await admin.Post("User/" + action, user)).GetProperty("status").GetBoolean());
        var email = (string)user.GetType().GetProperty("email")!.GetValue(user)!;
        // Each create action lists under its own user type; any action other than franchise or
        // staff is looked up as 1004.
        var type = action switch { "CreateFranchise" => 1002, "CreateStaff" => 1003, _ => 1004 };
        // Only the first 50 users of that type created by this admin are searched.
        var list = await admin.Post("User/getUsersByCreatedId", new { userType = type, isActive = true, createdBy = admin.UserId, pageNo = 1, pageSize = 50 });
        return Api.IdOf(list, email, "email", "userId");
    }

    [Fact]
    public async Task RegisterAndLoginHandBackAToken()
    {
        var api = await _fixture.Client(1005);
        Assert.True(api.UserId > 0);
        var login = await api.Post("Pub/Login", new { email = api.Email, password = "Secret123" });
        // The password field must be present and null; GetProperty throws if it is absent.
        Assert.Equal(JsonValueKind.Null, login.GetProperty("data").GetProperty("password").ValueKind);
        var users = await api.Post("User/GetUsers", new { userType = 1005, isActive = true, pageNo = 1, pageSize = 5 });
        Assert.True(users.GetProperty("totalCount").GetInt32() >= 1);
    }

    [Fact]
    public async Task AuthorizedRoutesRefuseCallersWithoutAToken()
    {
        var anonymous = await _fixture.Client();
        var response = await anonymous.Http.PostAsync("api/User/GetUsers", new StringContent("{}", System.Text.Encoding.UTF8, "application/json"));
        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }

    [Fact]
    public async Task LoginAndRegisterRefuseEachBadCaseWithItsMessage()
    {
        var admin = await _fixture.Client(1001);
        var anonymous = await _fixture.Client();
        async Task<string> LoginMessage(string email, string password) =>
            (await anonymous.Post("Pub/Login", new { email, password })).GetProperty("message").GetString()!;

        Assert.Equal("Invalid Password", await LoginMessage(admin.Email, "wrong"));
        Assert.Equal("Invalid Email", await LoginMessage("nobody" + Guid.NewGuid() + "@example.test", "Secret123"));
        // Reuses the admin's email so the duplicate check fires; the other fields are throwaway
        // values.
        var again = await anonymous.Post("Pub/Register", new { name = "Again", countryCode = "+1", mobile = "1", email = admin.Email, password = "x", userType = 1005 });
        Assert.StartsWith("Email is already exist", again.GetProperty("message").GetString());

        var inactive = await _fixture.Client(1005);
        await admin.Post("User/UpdateUserActiveStatus", new { user_id = inactive.UserId, is_active = false });
        Assert.StartsWith("Your account is InActive", await LoginMessage(inactive.Email, "Secret123"));

        var deleted = await _fixture.Client(1005);
        await admin.Delete($"User/DeleteUser?user_id={deleted.UserId}");
        Assert.StartsWith("Your account is Deleted", await LoginMessage(deleted.Email, "Secret123"));
        // Registering again with a deleted user's email is expected to bring back a working login.
        await anonymous.Post("Pub/Register", new { name = "Back", countryCode = "+1", mobile = "1", email = deleted.Email, password = "Secret123", userType = 1005 });
        Assert.Equal("Login successfully", await LoginMessage(deleted.Email, "Secret123"));
    }

    [Fact]
    public async Task AdminManagesFranchisesStaffAndMerchants()
    {
        var admin = await _fixture.Client(1001);
        int franchise = await CreatedId(admin, "CreateFranchise", NewUser("Fr"));
        int staff = await CreatedId(admin, "CreateStaff", NewUser("Staff"));
        int merchant = await CreatedId(admin, "CreateMerchant", NewUser("Shop A", franchise));
        // This merchant has no parent and must not show up under the franchise, which the Single
        // check below depends on.
        await CreatedId(admin, "CreateMerchant", NewUser("Shop B"));

        var duplicate = NewUser("Dup");
        await admin.Post("User/CreateStaff", duplicate);
        // The same object, and so the same email, is sent twice, and the second create must fail.
        Assert.False((await admin.Post("User/CreateStaff", duplicate)).GetProperty("status").GetBoolean());

        var merchants = await admin.Post("User/getMerchantsByFranchiseId", new { isActive = true, createdBy = franchise, pageNo = 1, pageSize = 10 });
        var only = Assert.Single(merchants.GetProperty("data").EnumerateArray());
        Assert.Equal(merchant, only.GetProperty("userId").GetInt32());
        Assert.Equal(0, only.GetProperty("totalRooms").GetInt32());
        Assert.Equal(franchise, only.GetProperty("parent_id").GetInt32());

        var one = (await admin.Get($"User/GetUserById?user_id={staff}")).GetProperty("data")[0];
        Assert.Equal(1003, one.GetProperty("userType").GetInt32());

        await admin.Post("User/UpdateUserActiveStatus", new { user_id = staff, is_active = false });
        var inactive = await admin.Post("User/getUsersByCreatedId", new { userType = 1003, isActive = false, createdBy = admin.UserId, pageNo = 1, pageSize = 10 });
        Assert.Contains(inactive.GetProperty("data").EnumerateArray(), x => x.GetProperty("userId").GetInt32() == staff);

        Assert.True((await admin.Delete($"User/DeleteUser?user_id={merchant}")).GetProperty("status").GetBoolean());
        merchants = await admin.Post("User/getMerchantsByFranchiseId", new { isActive = true, createdBy = franchise, pageNo = 1, pageSize = 10 });
        Assert.Equal(0, merchants.GetProperty("totalCount").GetInt32());
    }

    [Fact]
    public async Task UserListsArePagedWithTheTotalCount()
    {
        using (var scope = _fixture.Services.CreateScope())
            scope.ServiceProvider.GetRequiredService<BookingAppContext>().Database.ExecuteSqlRaw("ALTER TABLE U_User AUTO_INCREMENT = 40000");
        var admin = await _fixture.Client(1001);
        for (int i = 0; i < 3; i++)
            await admin.Post("User/CreateStaff", NewUser("Paged"));
        // This assumes the admin client is new, so only the three staff above match: 2 are on page
        // 1 and 1 is on page 2.
        var page = await admin.Post("User/getUsersByCreatedId", new { userType = 1003, isActive = true, createdBy = admin.UserId, pageNo = 2, pageSize = 2 });
        Assert.Equal(3, page.GetProperty("totalCount").GetInt32());
        Assert.Single(page.GetProperty("data").EnumerateArray());
    }

    [Fact]
    public async Task ProfilePasswordAndImage()
    {
        var api = await _fixture.Client(1004);
        var places = await api.NewPlaces();
        var profile = await api.Post("User/UpdateProfile", new { name = "Renamed", email = api.Email, gender = "F", country = places.Country, province = places.Province, division = places.Division, city = places.City, website = "https://shop.test" });
        var data = profile.GetProperty("data");
        Assert.Equal("Renamed", data.GetProperty("name").GetString());
        Assert.StartsWith("Country ", data.GetProperty("countryName").GetString());
        Assert.StartsWith("Prov ", data.GetProperty("provinceName").GetString());
        Assert.StartsWith("City ", data.GetProperty("cityName").GetString());
        Assert.Equal(JsonValueKind.Null, data.GetProperty("password").ValueKind);

        Assert.Equal("Old password is wrong.", (await api.Post("User/ChangePassword", new { userId = api.UserId, oldPassword = "nope", newPassword = "Other456" })).GetProperty("message").GetString());
        Assert.True((await api.Post("User/ChangePassword", new { userId = api.UserId, oldPassword = "Secret123", newPassword = "Other456" })).GetProperty("status").GetBoolean());
        Assert.True((await api.Post("Pub/Login", new { email = api.Email, password = "Other456" })).GetProperty("status").GetBoolean());
        var newEmail = "new" + api.Email;
        // The update sends only the email; the login that follows must use the new address.
        Assert.Equal(newEmail, (await api.Post("User/UpdateProfile", new { email = newEmail })).GetProperty("data").GetProperty("email").GetString());
        Assert.True((await api.Post("Pub/Login", new { email = newEmail, password = "Other456" })).GetProperty("status").GetBoolean());

        var upload = await api.Upload("User/uploadProfImage", new() { ["v_doc_type"] = "logo", ["UserId"] = api.UserId.ToString() });
        var path = upload.GetProperty("extraMessage").GetString()!;
        // extraMessage carries the stored file's path, and the file fetched back must be 7 bytes
        // long.
        Assert.Equal(7, (await api.Http.GetByteArrayAsync(path)).Length);
        var missing = await api.Upload("User/uploadProfImage", new() { ["v_doc_type"] = "logo", ["UserId"] = api.UserId.ToString() }, withFile: false);
        Assert.Equal("Document is required", missing.GetProperty("message").GetString());
    }

    [Fact]
    public async Task AddressesAreCreatedUpdatedListedAndDeleted()
    {
        var api = await _fixture.Client(1004);
        var places = await api.NewPlaces();
        object Address(string title, int id = 0) => new { addressId = id, countryId = places.Country, proviceId = places.Province, divId = places.Division, cityId = places.City, zipCode = "54000", addressTitle = title, adressDetail = "12 Street" };
        await api.Post("User/createAddress", Address("Home"));
        await api.Post("User/createAddress", Address("Shop"));
        // With id=0 the call lists the caller's own addresses, which the final Single check relies
        // on.
        int shop = Api.IdOf(await api.Get("User/GetAddress?id=0"), "Shop", "addressTitle", "addressId");
        await api.Post("User/updateAddress", Address("Store", shop));

        var other = await _fixture.Client(1001);
        var list = await other.Get($"User/GetUserAddress?id={api.UserId}");
        Assert.Equal(new[] { "Home", "Store" }, list.GetProperty("data").EnumerateArray().Select(x => x.GetProperty("addressTitle").GetString()).OrderBy(x => x));
        // A different user's delete is answered with "Address not found", so deletion is limited
        // to the owner.
        Assert.Equal("Address not found", (await other.Delete($"User/delAddress?AddressId={shop}")).GetProperty("message").GetString());
        Assert.True((await api.Delete($"User/delAddress?AddressId={shop}")).GetProperty("status").GetBoolean());
        Assert.Single((await api.Get("User/GetAddress?id=0")).GetProperty("data").EnumerateArray());
    }

    [Fact]
    public async Task MerchantGalleryAddsListsAndDeletes()
    {
        var api = await _fixture.Client(1004);
        var fields = (string caption) => new Dictionary<string, string> { ["v_doc_type"] = caption, ["UserId"] = api.UserId.ToString() };
        await api.Upload("User/AddGallery", fields("Front"));
        await api.Upload("User/AddGallery", fields("Back"));
        // An empty caption and a missing file each get their own message and add no rows, as the
        // single remaining item below shows.
        Assert.Equal("Caption is required", (await api.Upload("User/AddGallery", fields(""))).GetProperty("message").GetString());
        Assert.Equal("File is required", (await api.Upload("User/AddGallery", fields("Side"), withFile: false)).GetProperty("message").GetString());

        int front = Api.IdOf(await api.Get($"User/GetMchGallery?id={api.UserId}"), "Front", "caption", "id");
        await api.Delete($"User/delGallery?galleryId={front}");
        var left = (await api.Get($"User/GetMchGallery?id={api.UserId}")).GetProperty("data");
        Assert.Equal("Back", Assert.Single(left.EnumerateArray()).GetProperty("caption").GetString());
    }
}
