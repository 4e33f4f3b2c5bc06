/*
 * Covers vehicle management and rental browsing. A merchant creates vehicles, links them to
 * cities, and edits their facilities, gallery, inspection images and inspections. It then submits
 * each vehicle, and the franchise verifies it through updateVehicleStatus. Guests reach only
 * verified, undeleted vehicles through VehicleRent search, the featured list and the detail
 * endpoint. ListedVehicle chains create, city link, submit and verify. Detail, Flags and Search
 * read back the results, and NewCities supplies fresh cities so searches by city see only this
 * test's vehicles.
 */
using System.Text.Json;
using Xunit;
using static BookingApp.Tests.Api;

namespace BookingApp.Tests;

[Collection("api")]
public class VehicleTests
{
    private readonly ApiFixture _fixture;

    public VehicleTests(ApiFixture fixture)
    {
        _fixture = fixture;
    }

    [Fact]
    public async Task MerchantManagesVehicles()
    {
        var franchise = await _fixture.Client(1002);
        var merchant = await _fixture.Client(1004);
        // Three new cities are linked, and deleting the first link leaves the two counted in the
        // final detail.
        var cities = await NewCities(merchant, 3);
        var vehicleId = await CreateVehicle(merchant, franchise.UserId, "Family van");
        var otherId = await CreateVehicle(merchant, franchise.UserId, "City car");

        var update = await merchant.Post("Vehicle/UpdateVehicle", new { vehicleId, title = "Family van XL", make = "Toyota", model = "Hiace", vehicleType = "Van", year = 2021, seats = 9, pricePerDay = 90.5m, description = "Roomy" });
        Assert.True(update.GetProperty("status").GetBoolean(), update.ToString());

        Ok(await merchant.Post("Vehicle/AddVehicleCities", new { vehicleId, cities }));
        var cityLinks = (await Detail(merchant, vehicleId)).GetProperty("cities");
        Assert.Equal(3, cityLinks.GetArrayLength());
        Ok(await merchant.Get($"Vehicle/DelVehicleCity?id={cityLinks[0].GetProperty("id").GetInt32()}"));

        // The query parameter is spelled vehicalId, unlike the other vehicle calls.
        var remaining = (await merchant.Get($"Vehicle/getVehicleRemainingFacilitiesByCat?vehicalId={vehicleId}&catId=1")).GetProperty("data");
        var facilities = remaining.EnumerateArray().Select(x => x.GetProperty("facilityId").GetInt32()).ToList();
        // Every remaining facility in category 1 is added, which empties the remaining list.
        Ok(await merchant.Post("Vehicle/AddVehicleRemaingFacilitiesByCat", new { vehicleId, catId = 1, facilities }));
        Assert.Empty((await merchant.Get($"Vehicle/getVehicleRemainingFacilitiesByCat?vehicalId={vehicleId}&catId=1")).GetProperty("data").EnumerateArray());
        var category = (await Detail(merchant, vehicleId)).GetProperty("facilities")[0];
        Assert.Equal("General", category.GetProperty("facilityType").GetString());
        // The first facility of the first category, "General", is deleted. That brings exactly one
        // back into category 1's remaining list.
        Ok(await merchant.Delete($"Vehicle/delVehicleFacility?facilityId={category.GetProperty("facilities")[0].GetProperty("facilityId").GetInt32()}"));
        Assert.Single((await merchant.Get($"Vehicle/getVehicleRemainingFacilitiesByCat?vehicalId={vehicleId}&catId=1")).GetProperty("data").EnumerateArray());

        // Each caption is uploaded both as a gallery picture and as an inspection image, giving
        // two of each.
        foreach (var caption in new[] { "Front", "Back" })
        {
            Ok(await merchant.Upload("Vehicle/AddVehicleGallery", new() { ["VehicleId"] = $"{vehicleId}", ["v_doc_type"] = caption }));
            Ok(await merchant.Upload("Vehicle/AddVehicleInspectionImage", new() { ["VehicleId"] = $"{vehicleId}", ["v_doc_type"] = caption }));
        }
        var noCaption = await merchant.Upload("Vehicle/AddVehicleGallery", new() { ["VehicleId"] = $"{vehicleId}" });
        Assert.Equal("Caption is required", noCaption.GetProperty("message").GetString());
        // A caption without a file is refused with its own message, separate from the
        // missing-caption one.
        var noFile = await merchant.Upload("Vehicle/AddVehicleGallery", new() { ["VehicleId"] = $"{vehicleId}", ["v_doc_type"] = "Side" }, withFile: false);
        Assert.Equal("File is required", noFile.GetProperty("message").GetString());
        var gallery = (await merchant.Get($"Vehicle/GetVehicleGallery?id={vehicleId}")).GetProperty("data");
        Assert.Equal(new[] { "Front", "Back" }, gallery.EnumerateArray().Select(x => x.GetProperty("caption").GetString()));
        var images = (await merchant.Get($"Vehicle/GetVehicleInspectionImage?vehicleId={vehicleId}")).GetProperty("data");
        Assert.Equal(2, images.GetArrayLength());
        Ok(await merchant.Delete($"Vehicle/DelVehicleInspectionImage?id={images[0].GetProperty("id").GetInt32()}"));
        // One inspection image and the "Back" picture are deleted, leaving one of each for the
        // checks below.
        Ok(await merchant.Delete($"Vehicle/delVehicleGallery?galleryId={gallery[1].GetProperty("id").GetInt32()}"));

        var kept = Ok(await merchant.Post("Vehicle/AddVehicleInspection", new { vehicleId, inspectionDate = "2025-03-01T10:00:00", title = "Yearly", remarks = "All good" }));
        var dropped = Ok(await merchant.Post("Vehicle/AddVehicleInspection", new { vehicleId, inspectionDate = "2025-04-01T10:00:00", title = "Brakes" }));
        // The second inspection's id comes as text in extraMessage and goes straight into the
        // delete.
        Ok(await merchant.Delete($"Vehicle/DelVehicleInspection?id={dropped.GetProperty("extraMessage").GetString()}"));

        var detail = await Detail(merchant, vehicleId);
        Assert.Equal("Family van XL", detail.GetProperty("title").GetString());
        Assert.Equal(90.5m, detail.GetProperty("pricePerDay").GetDecimal());
        Assert.Equal(merchant.UserId, detail.GetProperty("createdBy").GetInt32());
        Assert.Equal(2, detail.GetProperty("cities").GetArrayLength());
        Assert.False(string.IsNullOrEmpty(detail.GetProperty("cities")[0].GetProperty("cityName").GetString()));
        Assert.Single(detail.GetProperty("gallery").EnumerateArray());
        // Only the first inspection remains. Its id is compared as text because extraMessage holds
        // a string.
        Assert.Equal(kept.GetProperty("extraMessage").GetString(), $"{detail.GetProperty("inspections").EnumerateArray().Single().GetProperty("id").GetInt32()}");
        Assert.Single((await merchant.Get($"Vehicle/GetVehicleInspectionImage?vehicleId={vehicleId}")).GetProperty("data").EnumerateArray());

        Ok(await merchant.Delete($"Vehicle/delVehicle?vehicleId={otherId}"));
        var owned = await merchant.Post("Vehicle/GetVehiclesByOwner", new { ownedBy = merchant.UserId });
        // The deleted second vehicle no longer appears among the owner's vehicles.
        Assert.Equal(new[] { vehicleId }, owned.GetProperty("data").EnumerateArray().Select(x => x.GetProperty("vehicleId").GetInt32()));

        // The merchant submits and the franchise sees exactly this vehicle pending, with owner and
        // creator names resolved. Once verified, it leaves the pending list.
        Ok(await merchant.Get($"Vehicle/updateVehicleStatus?vehicleId={vehicleId}&status=true&isActivated=true"));
        var toVerify = (await franchise.Post("Vehicle/getVehiclesForFranchiseVerification", new { ownedBy = franchise.UserId })).GetProperty("data").EnumerateArray().Single();
        Assert.Equal(vehicleId, toVerify.GetProperty("vehicleId").GetInt32());
        Assert.Equal("User 1004", toVerify.GetProperty("ownerName").GetString());
        Assert.Equal("User 1004", toVerify.GetProperty("createdByName").GetString());
        Ok(await franchise.Get($"Vehicle/updateVehicleStatus?vehicleId={vehicleId}&status=true&isActivated=false"));
        Assert.Empty((await franchise.Post("Vehicle/getVehiclesForFranchiseVerification", new { ownedBy = franchise.UserId })).GetProperty("data").EnumerateArray());
        Assert.True((await Detail(merchant, vehicleId)).GetProperty("isVerified").GetBoolean());
    }

    [Fact]
    public async Task GuestBrowsesVehiclesForRent()
    {
        var franchise = await _fixture.Client(1002);
        var merchant = await _fixture.Client(1004);
        var cityId = (await NewCities(merchant, 1))[0];
        // The word starts with a letter followed by the Guid's 32 hex characters, and appears in
        // no other vehicle's title.
        var word = $"w{Guid.NewGuid():N}";
        var vehicleId = await ListedVehicle(merchant, franchise, cityId, $"Jeep {word}");
        Ok(await merchant.Upload("Vehicle/AddVehicleGallery", new() { ["VehicleId"] = $"{vehicleId}", ["v_doc_type"] = "Front" }));
        var guest = await _fixture.Client();

        var featured = await guest.Get("VehicleRent/getFeaturedVehicles?pageNo=1&pageSize=100");
        Assert.Contains(vehicleId, featured.GetProperty("data").EnumerateArray().Select(x => x.GetProperty("vehicleId").GetInt32()));
        // The page size sent in the request comes back in the response.
        Assert.Equal(100, featured.GetProperty("pageSize").GetInt32());
        // The city is new and the word unique, so each search must return exactly this vehicle.
        Assert.Equal(new[] { vehicleId }, await Search(guest, cityId, null));
        Assert.Equal(new[] { vehicleId }, await Search(guest, null, word));

        var detail = Ok(await guest.Get($"VehicleRent/getVehicleById?vehicleId={vehicleId}")).GetProperty("data").EnumerateArray().Single();
        Assert.Equal(cityId, detail.GetProperty("cities")[0].GetProperty("cityId").GetInt32());
        Assert.Single(detail.GetProperty("gallery").EnumerateArray());
        // The city appears in the city list for flag 2 once a verified vehicle serves it.
        var cities = await guest.Get("Utils/GetAllCitiesByFlag?flag=2");
        Assert.Contains(cityId, cities.GetProperty("data").EnumerateArray().Select(x => x.GetProperty("cityId").GetInt32()));
    }

    [Fact]
    public async Task StatusFollowsSubmitAndVerifyFlags()
    {
        var franchise = await _fixture.Client(1002);
        var merchant = await _fixture.Client(1004);
        var vehicleId = await CreateVehicle(merchant, franchise.UserId, "Truck");

        // Franchise verification before any submit is refused with "not submitted".
        var refused = await franchise.Get($"Vehicle/updateVehicleStatus?vehicleId={vehicleId}&status=true&isActivated=false");
        Assert.False(refused.GetProperty("status").GetBoolean());
        Assert.Contains("not submitted", refused.GetProperty("message").GetString());
        // Trace as (isActive, isVerified): the merchant calling with isActivated=false fails and
        // leaves (false, false). A submit gives (true, false), and a withdraw gives (false,
        // false). A franchise rejection after a second submit also gives (false, false). A third
        // submit followed by a franchise verify ends at (true, true).
        Assert.Equal((false, false), await Flags(merchant, vehicleId, status: true, isActivated: false, expectOk: false));
        Assert.Equal((true, false), await Flags(merchant, vehicleId, status: true, isActivated: true));
        Assert.Equal((false, false), await Flags(merchant, vehicleId, status: false, isActivated: true));
        Assert.Equal((true, false), await Flags(merchant, vehicleId, status: true, isActivated: true));
        Assert.Equal((false, false), await Flags(franchise, vehicleId, status: false, isActivated: false));
        Assert.Equal((true, false), await Flags(merchant, vehicleId, status: true, isActivated: true));
        Assert.Equal((true, true), await Flags(franchise, vehicleId, status: true, isActivated: false));
        // Vehicle id 0 matches nothing, so the status call fails.
        Assert.False((await merchant.Get("Vehicle/updateVehicleStatus?vehicleId=0&status=true&isActivated=true")).GetProperty("status").GetBoolean());
    }

    [Fact]
    public async Task SearchFiltersByCityAndWord()
    {
        var franchise = await _fixture.Client(1002);
        var merchant = await _fixture.Client(1004);
        var cities = await NewCities(merchant, 2);
        var word = $"w{Guid.NewGuid():N}";
        var byTitle = await ListedVehicle(merchant, franchise, cities[0], $"Sedan {word}");
        // The description carries the word in capitals, so the lower-case word search finding it
        // shows matching ignores case.
        var byDescription = await ListedVehicle(merchant, franchise, cities[0], "Coupe", $"Clean {word.ToUpper()} inside");
        var otherCity = await ListedVehicle(merchant, franchise, cities[1], "Bus");
        // This vehicle is linked to the city but never submitted, so city and word searches must
        // skip it.
        var unlisted = await CreateVehicle(merchant, franchise.UserId, $"Hidden {word}");
        Ok(await merchant.Post("Vehicle/AddVehicleCities", new { vehicleId = unlisted, cities = new[] { cities[0] } }));
        // A vehicle that was listed and then deleted must also drop out of search.
        var deleted = await ListedVehicle(merchant, franchise, cities[0], $"Gone {word}");
        Ok(await merchant.Delete($"Vehicle/delVehicle?vehicleId={deleted}"));

        // Only the two listed vehicles in the first city match, and the one created later comes
        // first.
        Assert.Equal(new[] { byDescription, byTitle }, await Search(merchant, cities[0], null));
        Assert.Equal(new[] { otherCity }, await Search(merchant, cities[1], null));
        Assert.Equal(new[] { byDescription, byTitle }, await Search(merchant, null, word));
        Assert.Empty(await Search(merchant, cities[1], word));
        // With one vehicle per page, page 2 holds the second match, byTitle, while totalCount
        // still reports 2.
        var page = await merchant.Post("VehicleRent/getVehicles", new { pageNo = 2, pageSize = 1, cityId = cities[0] });
        Assert.Equal(2, page.GetProperty("totalCount").GetInt32());
        Assert.Equal(new[] { byTitle }, page.GetProperty("data").EnumerateArray().Select(x => x.GetProperty("vehicleId").GetInt32()));
    }

    private static async Task<int> CreateVehicle(Api merchant, int franchiseId, string title, string description = "A vehicle")
    {
        // The body sets ownerId to the merchant and franchise to the given id, so the vehicle
        // shows up in that franchise's pending list once submitted.
        var res = Ok(await merchant.Post("Vehicle/CreateVehicle", new { title, make = "Make", model = "Model", vehicleType = "Car", year = 2020, seats = 4, pricePerDay = 50m, description, ownerId = merchant.UserId, franchise = franchiseId }));
        return int.Parse(res.GetProperty("extraMessage").GetString()!);
    }

    /// <summary>
    /// A vehicle serving the city, submitted by the merchant and verified by the franchise.
    /// </summary>
    private static async Task<int> ListedVehicle(Api merchant, Api franchise, int cityId, string title, string description = "A vehicle")
    {
        var vehicleId = await CreateVehicle(merchant, franchise.UserId, title, description);
        // The city link is added before listing so that city searches can find the vehicle. The
        // submit must come before the verify, or the franchise is refused.
        Ok(await merchant.Post("Vehicle/AddVehicleCities", new { vehicleId, cities = new[] { cityId } }));
        Ok(await merchant.Get($"Vehicle/updateVehicleStatus?vehicleId={vehicleId}&status=true&isActivated=true"));
        Ok(await franchise.Get($"Vehicle/updateVehicleStatus?vehicleId={vehicleId}&status=true&isActivated=false"));
        return vehicleId;
    }

    private static async Task<JsonElement> Detail(Api api, int vehicleId)
    {
        // Single throws unless the detail answers exactly one vehicle.
        return Ok(await api.Get($"Vehicle/getVehicleByVehicleId?vehicleId={vehicleId}")).GetProperty("data").EnumerateArray().Single();
    }

    private static async Task<(bool, bool)> Flags(Api api, int vehicleId, bool status, bool isActivated, bool expectOk = true)
    {
        // The call's success must equal expectOk. The flags are then read from a fresh detail
        // fetch, whether or not the call succeeded.
        var res = await api.Get($"Vehicle/updateVehicleStatus?vehicleId={vehicleId}&status={status}&isActivated={isActivated}");
        Assert.Equal(expectOk, res.GetProperty("status").GetBoolean());
        var detail = await Detail(api, vehicleId);
        return (detail.GetProperty("isActive").GetBoolean(), detail.GetProperty("isVerified").GetBoolean());
    }

    private static async Task<int[]> Search(Api api, int? cityId, string? search)
    {
        // A null cityId or search is sent as null. The calls that pass only one filter show the
        // other is then not applied.
        var res = Ok(await api.Post("VehicleRent/getVehicles", new { pageNo = 1, pageSize = 50, cityId, search }));
        return res.GetProperty("data").EnumerateArray().Select(x => x.GetProperty("vehicleId").GetInt32()).ToArray();
    }

    private static async Task<List<int>> NewCities(Api api, int count)
    {
        var ids = new List<int>();
        // Each NewPlaces call creates a new city, so the list holds count distinct ids in creation
        // order.
        for (var i = 0; i < count; i++)
            ids.Add((await api.NewPlaces()).City);
        return ids;
    }
}
