using System.Net.Http.Json;
using Xunit;

namespace BookingApp.Tests;

[Collection("api")]
public class PlaceTests
{
    private readonly ApiFixture _fixture;

    public PlaceTests(ApiFixture fixture)
    {
        _fixture = fixture;
    }

    [Fact]
    public async Task PlacesAreAddedUpdatedListedByParentAndDeleted()
    {
        // A logged-in client is needed, since the two anonymous calls below must get 401.
        var api = await _fixture.Client(1001);
        var places = await api.NewPlaces();
        var anonymous = await _fixture.Client();
        // These calls go through Http directly because Post would assert a success status and fail
        // on the 401.
        Assert.Equal(System.Net.HttpStatusCode.Unauthorized, (await anonymous.Http.PostAsJsonAsync("api/Utils/addUpdateCountry", new { name = "Anon", isActive = true })).StatusCode);
        Assert.Equal(System.Net.HttpStatusCode.Unauthorized, (await anonymous.Http.DeleteAsync($"api/Utils/delCity?id={places.City}")).StatusCode);

        Assert.Equal("Country updated successfully", (await api.Post("Utils/addUpdateCountry", new { countryId = places.Country, name = "Renamed " + places.Country, flag = "f.png", isActive = true })).GetProperty("message").GetString());
        Assert.Equal("Province updated successfully", (await api.Post("Utils/addUpdateProvince", new { provinceId = places.Province, name = "Prov2", countryId = places.Country })).GetProperty("message").GetString());
        Assert.Equal("Division updated successfully", (await api.Post("Utils/addUpdateDivision", new { divId = places.Division, name = "Div2", provinceId = places.Province })).GetProperty("message").GetString());
        Assert.Equal("City updated successfully", (await api.Post("Utils/addUpdateCity", new { cityId = places.City, cityName = "City2", divisionId = places.Division })).GetProperty("message").GetString());
        // Updates keep the ids: each renamed place is found again under its old id, within its
        // parent's list.
        Assert.Equal(places.Country, Api.IdOf(await api.Get("Utils/GetCountries"), "Renamed " + places.Country, "name", "countryId"));
        Assert.Equal(places.Province, Api.IdOf(await api.Get($"Utils/GetProvince?id={places.Country}"), "Prov2", "name", "provinceId"));
        Assert.Equal(places.Division, Api.IdOf(await api.Get($"Utils/GetDivisions?id={places.Province}"), "Div2", "name", "divId"));
        Assert.Equal(places.City, Api.IdOf(await api.Get($"Utils/getCities?id={places.Division}"), "City2", "cityName", "cityId"));
        Assert.Equal(places.City, Api.IdOf(await api.Get("Utils/GetAllCities"), "City2", "cityName", "cityId"));

        // A second city keeps the division non-empty, so the check below proves that only the
        // deleted city is gone.
        await api.Post("Utils/addUpdateCity", new { cityName = "Second", divisionId = places.Division });
        Assert.True((await api.Delete($"Utils/delCity?id={places.City}")).GetProperty("status").GetBoolean());
        Assert.Equal("Second", Assert.Single((await api.Get($"Utils/getCities?id={places.Division}")).GetProperty("data").EnumerateArray()).GetProperty("cityName").GetString());
        // Deleting the division also empties its city list, including "Second".
        Assert.True((await api.Delete($"Utils/delDivision?id={places.Division}")).GetProperty("status").GetBoolean());
        Assert.Empty((await api.Get($"Utils/GetDivisions?id={places.Province}")).GetProperty("data").EnumerateArray());
        Assert.Empty((await api.Get($"Utils/getCities?id={places.Division}")).GetProperty("data").EnumerateArray());
    }

    [Fact]
    public async Task DeletesAndUpdatesOfMissingPlacesAreRefused()
    {
        var api = await _fixture.Client(1001);
        // An id of 0 gets its own message. An id with no row answers with status false, not an
        // HTTP error.
        Assert.Equal("Id is required", (await api.Delete("Utils/delCity?id=0")).GetProperty("message").GetString());
        Assert.Equal("Id is required", (await api.Delete("Utils/delDivision?id=0")).GetProperty("message").GetString());
        Assert.False((await api.Delete("Utils/delCity?id=999999")).GetProperty("status").GetBoolean());
        Assert.False((await api.Post("Utils/addUpdateCity", new { cityId = 999999, cityName = "Nowhere", divisionId = 1 })).GetProperty("status").GetBoolean());
    }

    [Fact]
    public async Task LookupsAnswerTheirRows()
    {
        var api = await _fixture.Client(1005);
        // Client registered this email, so it is reported as existing.
        Assert.True((await api.Get($"Utils/IsEmailExist?email={api.Email}")).GetProperty("status").GetBoolean());
        Assert.False((await api.Get($"Utils/IsEmailExist?email=free{Guid.NewGuid():N}@example.test")).GetProperty("status").GetBoolean());
        // These lookup tables must already hold rows in the test database, because nothing here
        // adds them.
        foreach (var route in new[] { "GetBussinessTypes", "getBedTypes", "getRoomTypes", "getFacilitiesByCategory?catId=1", "GetTripBookingTypes", "GetTripCategories", "GetTripAllFacilities" })
            Assert.NotEmpty((await api.Get("Utils/" + route)).GetProperty("data").EnumerateArray());
        var places = await api.NewPlaces();
        var perCity = await api.Get("Utils/getNumberOfRoomsPerCity");
        // A new city with no rooms is still listed, with a count of 0; Single fails if it is left
        // out.
        Assert.Equal(0, perCity.GetProperty("data").EnumerateArray().Single(x => x.GetProperty("cityId").GetInt32() == places.City).GetProperty("noOfMerchants").GetInt32());
    }
}
