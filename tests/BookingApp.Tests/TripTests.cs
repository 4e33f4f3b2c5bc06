/*
 * Exercises trips end to end. A merchant creates them with the fields in TripBody, builds
 * itinerary days and their details, and adds facilities and gallery pictures. It submits each trip
 * through updateTripStatus with isActivated=true, and the franchise then verifies with
 * isActivated=false. Guests browse only verified trips through Trip/getTrips, the featured list
 * and the detail endpoint. NewTrip, ListedTrip, Trip, Search, AssertFlags and Id wrap those calls,
 * and Ok comes from Api through the static using.
 */
using System.Text.Json;
using Xunit;
using static BookingApp.Tests.Api;

namespace BookingApp.Tests;

[Collection("api")]
public class TripTests
{
    private readonly ApiFixture _fixture;

    public TripTests(ApiFixture fixture)
    {
        _fixture = fixture;
    }

    [Fact]
    public async Task MerchantManagesTripsAndFranchiseVerifies()
    {
        var franchise = await _fixture.Client(1002);
        var merchant = await _fixture.Client(1004);
        var cityId = (await merchant.NewPlaces()).City;
        // A second trip is created so that GetTripsByOwner later returns two.
        var tripId = await NewTrip(merchant, franchise.UserId, cityId, "Lake tour", 1);
        await NewTrip(merchant, franchise.UserId, cityId, "Hill walk", 2);
        // TripBody is shared by create and update. Here the real trip id selects the trip, and
        // NewTrip passes 0 instead.
        Ok(await merchant.Post("TripMng/UpdateTripBasicInfo", TripBody(tripId, merchant.UserId, franchise.UserId, cityId, "Lake tour by boat", 1)));

        var dayIds = new List<int>();
        // Days 1 to 3 each get one "Breakfast" detail. Day 1 then gains a "Lunch" detail, which is
        // updated and deleted again, and day 3 is removed.
        for (var dayNo = 1; dayNo <= 3; dayNo++)
        {
            var dayId = Id(await merchant.Post("TripMng/AddTripItineraryDay", new { tripId, dayNo, title = $"Day {dayNo}" }));
            Id(await merchant.Post("TripMng/AddTripItineraryDayDetail", new { dayId, time = "09:00", title = "Breakfast" }));
            dayIds.Add(dayId);
        }
        var detailId = Id(await merchant.Post("TripMng/AddTripItineraryDayDetail", new { dayId = dayIds[0], time = "12:00", title = "Lunch" }));
        Ok(await merchant.Post("TripMng/UpdateTripItineraryDay", new { id = dayIds[0], tripId, dayNo = 1, title = "Arrival" }));
        Ok(await merchant.Post("TripMng/UpdateTripItineraryDayDetail", new { id = detailId, dayId = dayIds[0], time = "13:00", title = "Late lunch" }));
        Ok(await merchant.Get($"TripMng/DeleteTripItineraryDay?id={dayIds[2]}"));
        Ok(await merchant.Get($"TripMng/DeleteTripItineraryDayDetail?id={detailId}"));

        Ok(await merchant.Post("TripMng/AddTripFacilities", new { tripId, facilities = new[] { 1, 2, 3 } }));
        var facilities = (await Trip(merchant, tripId)).GetProperty("facilities");
        // Facilities 1, 2 and 3 were added, and removing the first leaves two, titled Meals and
        // Guide in the later assert.
        Ok(await merchant.Get($"TripMng/RemoveTripFacility?id={facilities[0].GetProperty("id").GetInt32()}"));

        Ok(await merchant.Upload("TripMng/AddTripGallery", new() { ["VehicleId"] = tripId.ToString(), ["v_doc_type"] = "Lake" }));
        Ok(await merchant.Upload("TripMng/AddTripGallery", new() { ["VehicleId"] = tripId.ToString(), ["v_doc_type"] = "Boat" }));
        // An upload with no caption fails, and so does one that has a caption but no file
        // (withFile false).
        Assert.False((await merchant.Upload("TripMng/AddTripGallery", new() { ["VehicleId"] = tripId.ToString() })).GetProperty("status").GetBoolean());
        Assert.False((await merchant.Upload("TripMng/AddTripGallery", new() { ["VehicleId"] = tripId.ToString(), ["v_doc_type"] = "None" }, false)).GetProperty("status").GetBoolean());

        var trip = await Trip(merchant, tripId);
        // The first picture, "Lake", is deleted, leaving only "Boat".
        Ok(await merchant.Delete($"TripMng/delTripGallery?galleryId={trip.GetProperty("gallery")[0].GetProperty("id").GetInt32()}"));
        trip = await Trip(merchant, tripId);
        Assert.Equal("Lake tour by boat", trip.GetProperty("title").GetString());
        // The edits above leave the days "Arrival" and "Day 2", with day 1 back to only
        // "Breakfast".
        Assert.Equal(new[] { "Arrival", "Day 2" }, trip.GetProperty("days").EnumerateArray().Select(d => d.GetProperty("title").GetString()));
        Assert.Equal(new[] { "Breakfast" }, trip.GetProperty("days")[0].GetProperty("details").EnumerateArray().Select(d => d.GetProperty("title").GetString()));
        Assert.Equal(new[] { "Meals", "Guide" }, trip.GetProperty("facilities").EnumerateArray().Select(f => f.GetProperty("title").GetString()));
        Assert.Equal(new[] { "Boat" }, trip.GetProperty("gallery").EnumerateArray().Select(g => g.GetProperty("caption").GetString()));

        var owned = await merchant.Post("TripMng/GetTripsByOwner", new { ownedBy = merchant.UserId });
        Assert.Equal(2, owned.GetProperty("data").GetArrayLength());

        // The merchant submits. The franchise's pending list then shows the trip, with owner and
        // creator names resolved from the user.
        Ok(await merchant.Get($"TripMng/updateTripStatus?tripId={tripId}&status=true&isActivated=true"));
        var pending = (await franchise.Post("TripMng/getTripsForFranchiseVerification", new { ownedBy = franchise.UserId })).GetProperty("data");
        Assert.Equal(tripId, pending[0].GetProperty("tripId").GetInt32());
        Assert.Equal("User 1004", pending[0].GetProperty("ownerName").GetString());
        Assert.Equal("User 1004", pending[0].GetProperty("createdByName").GetString());
        Ok(await franchise.Get($"TripMng/updateTripStatus?tripId={tripId}&status=true&isActivated=false"));
        Assert.True((await Trip(merchant, tripId)).GetProperty("isVerified").GetBoolean());
        // After the franchise verifies, the trip leaves the pending list.
        Assert.Equal(0, (await franchise.Post("TripMng/getTripsForFranchiseVerification", new { ownedBy = franchise.UserId })).GetProperty("data").GetArrayLength());
    }

    [Fact]
    public async Task GuestBrowsesListedTrips()
    {
        var merchant = await _fixture.Client(1004);
        var cityId = (await merchant.NewPlaces()).City;
        // The full 32-character Guid makes a word no other trip contains, so the word search must
        // return exactly this trip.
        var word = Guid.NewGuid().ToString("N");
        var tripId = await ListedTrip(merchant, cityId, $"Desert {word}", 3);
        var guest = await _fixture.Client();

        var featured = await guest.Get("Trip/getFeaturedTrips?pageNo=1&pageSize=50");
        Assert.Contains(tripId, featured.GetProperty("data").EnumerateArray().Select(t => t.GetProperty("tripId").GetInt32()));
        Assert.Equal(new[] { tripId }, await Search(guest, new { search = word }));
        // Category 3 may hold trips from other tests, so only containment is checked, with a page
        // size of 1000 to reach this one.
        Assert.Contains(tripId, await Search(guest, new { categoryId = 3, pageSize = 1000 }));
        Assert.Equal(new[] { tripId }, await Search(guest, new { cityId }));

        var trip = (await guest.Get($"Trip/getTripById?tripId={tripId}")).GetProperty("data")[0];
        // The detail resolves names for category 3 and for the bookingTypeId of 1 that TripBody
        // always sends.
        Assert.Equal("Family", trip.GetProperty("categoryName").GetString());
        Assert.Equal("Per person", trip.GetProperty("bookingTypeName").GetString());
        var cities = await guest.Get("Utils/GetAllCitiesByFlag?flag=3");
        Assert.Contains(cityId, cities.GetProperty("data").EnumerateArray().Select(c => c.GetProperty("cityId").GetInt32()));
    }

    [Fact]
    public async Task StatusRuleSubmitsVerifiesAndRefuses()
    {
        var franchise = await _fixture.Client(1002);
        var merchant = await _fixture.Client(1004);
        var tripId = await NewTrip(merchant, franchise.UserId, (await merchant.NewPlaces()).City, "Status trip", 1);

        // Verifying before any submit is refused with a "not submitted" message and leaves both
        // flags false.
        var refused = await franchise.Get($"TripMng/updateTripStatus?tripId={tripId}&status=true&isActivated=false");
        Assert.False(refused.GetProperty("status").GetBoolean());
        Assert.Contains("not submitted", refused.GetProperty("message").GetString());
        await AssertFlags(merchant, tripId, false, false);

        // Trace of the flags as (isActive, isVerified): submit gives (true, false), and verify
        // gives (true, true). A franchise rejection resets both to false. A merchant submit
        // followed by a withdraw also ends at (false, false).
        Ok(await merchant.Get($"TripMng/updateTripStatus?tripId={tripId}&status=true&isActivated=true"));
        await AssertFlags(merchant, tripId, true, false);
        Ok(await franchise.Get($"TripMng/updateTripStatus?tripId={tripId}&status=true&isActivated=false"));
        await AssertFlags(merchant, tripId, true, true);
        Ok(await franchise.Get($"TripMng/updateTripStatus?tripId={tripId}&status=false&isActivated=false"));
        await AssertFlags(merchant, tripId, false, false);
        Ok(await merchant.Get($"TripMng/updateTripStatus?tripId={tripId}&status=true&isActivated=true"));
        Ok(await merchant.Get($"TripMng/updateTripStatus?tripId={tripId}&status=false&isActivated=true"));
        await AssertFlags(merchant, tripId, false, false);
        // Trip id 0 matches no trip, so the status call fails.
        Assert.False((await merchant.Get("TripMng/updateTripStatus?tripId=0&status=true&isActivated=true")).GetProperty("status").GetBoolean());
    }

    [Fact]
    public async Task DeletingADayDeletesItsDetails()
    {
        var merchant = await _fixture.Client(1004);
        // The merchant's own user id is passed as the franchise here, since this test never
        // verifies.
        var tripId = await NewTrip(merchant, merchant.UserId, (await merchant.NewPlaces()).City, "Day trip", 1);
        var dayId = Id(await merchant.Post("TripMng/AddTripItineraryDay", new { tripId, dayNo = 1, title = "Only day" }));
        var firstDetailId = Id(await merchant.Post("TripMng/AddTripItineraryDayDetail", new { dayId, title = "Start" }));
        var secondDetailId = Id(await merchant.Post("TripMng/AddTripItineraryDayDetail", new { dayId, title = "End" }));

        // Deleting the day also removes its two details. Deleting them afterwards fails, and a
        // second delete of the day fails too.
        Ok(await merchant.Get($"TripMng/DeleteTripItineraryDay?id={dayId}"));
        Assert.Equal(0, (await Trip(merchant, tripId)).GetProperty("days").GetArrayLength());
        foreach (var id in new[] { firstDetailId, secondDetailId })
            Assert.False((await merchant.Get($"TripMng/DeleteTripItineraryDayDetail?id={id}")).GetProperty("status").GetBoolean());
        Assert.False((await merchant.Get($"TripMng/DeleteTripItineraryDay?id={dayId}")).GetProperty("status").GetBoolean());
    }

    [Fact]
    public async Task SearchFiltersByWordCategoryAndCity()
    {
        var merchant = await _fixture.Client(1004);
        var firstCity = (await merchant.NewPlaces()).City;
        var secondCity = (await merchant.NewPlaces()).City;
        var word = Guid.NewGuid().ToString("N");
        var inTitle = await ListedTrip(merchant, firstCity, $"Forest {word}", 1);
        // One trip holds the word in its title and another only in its description. They sit in
        // different cities and categories, so each filter can isolate one of them.
        var inDescription = await ListedTrip(merchant, secondCity, "River", 2, $"Calm {word} waters");
        // An unsubmitted trip with the word in its title must never be returned.
        await NewTrip(merchant, merchant.UserId, firstCity, $"Unlisted {word}", 1);
        var guest = await _fixture.Client();

        // The trip created later comes first in the results.
        Assert.Equal(new[] { inDescription, inTitle }, await Search(guest, new { search = word }));
        Assert.Equal(new[] { inTitle }, await Search(guest, new { search = word, categoryId = 1 }));
        Assert.Equal(new[] { inDescription }, await Search(guest, new { search = word, cityId = secondCity }));
        Assert.Equal(new[] { inTitle }, await Search(guest, new { cityId = firstCity }));
        // Category 2 and the first city are never true together, so the combined filter finds
        // nothing.
        Assert.Empty(await Search(guest, new { search = word, categoryId = 2, cityId = firstCity }));
        // With one trip per page, page 2 holds the second of the two matches, inTitle, and
        // totalCount still reports both.
        var paged = await guest.Post("Trip/getTrips", new { search = word, pageNo = 2, pageSize = 1 });
        Assert.Equal(2, paged.GetProperty("totalCount").GetInt32());
        Assert.Equal(inTitle, paged.GetProperty("data")[0].GetProperty("tripId").GetInt32());
    }

    /// <summary>
    /// The description defaults to "About {title}". Booking type, day count and price per person
    /// are fixed for every trip.
    /// </summary>
    private static object TripBody(int tripId, int ownerId, int franchise, int cityId, string title, int categoryId, string? description = null)
    {
        return new { tripId, title, description = description ?? $"About {title}", categoryId, bookingTypeId = 1, cityId, noOfDays = 3, pricePerPerson = 2500.50m, ownerId, franchise };
    }

    private static async Task<int> NewTrip(Api merchant, int franchise, int cityId, string title, int categoryId, string? description = null)
    {
        // CreateTrip answers the new trip id in extraMessage, which Id parses.
        return Id(await merchant.Post("TripMng/CreateTrip", TripBody(0, merchant.UserId, franchise, cityId, title, categoryId, description)));
    }

    /// <summary>
    /// A trip the merchant submits and a new franchise verifies.
    /// </summary>
    private async Task<int> ListedTrip(Api merchant, int cityId, string title, int categoryId, string? description = null)
    {
        // Each call makes a fresh franchise user, so no pending list is shared between listed
        // trips.
        var franchise = await _fixture.Client(1002);
        var tripId = await NewTrip(merchant, franchise.UserId, cityId, title, categoryId, description);
        // The submit must come before the verify, because the franchise is refused on a trip that
        // was never submitted.
        Ok(await merchant.Get($"TripMng/updateTripStatus?tripId={tripId}&status=true&isActivated=true"));
        Ok(await franchise.Get($"TripMng/updateTripStatus?tripId={tripId}&status=true&isActivated=false"));
        return tripId;
    }

    private static async Task<JsonElement> Trip(Api api, int tripId)
    {
        // The detail endpoint answers a data array, and only its first element is used.
        return Ok(await api.Get($"TripMng/GetTripByTripId?tripId={tripId}")).GetProperty("data")[0];
    }

    private static async Task<int[]> Search(Api api, object filters)
    {
        var res = Ok(await api.Post("Trip/getTrips", filters));
        // Ids are returned in the server's order, so tests comparing arrays also check ordering.
        return res.GetProperty("data").EnumerateArray().Select(t => t.GetProperty("tripId").GetInt32()).ToArray();
    }

    private static async Task AssertFlags(Api api, int tripId, bool isActive, bool isVerified)
    {
        var trip = await Trip(api, tripId);
        Assert.Equal(isActive, trip.GetProperty("isActive").GetBoolean());
        Assert.Equal(isVerified, trip.GetProperty("isVerified").GetBoolean());
    }

    /// <summary>
    /// The id a successful call answers in extraMessage (or the named field).
    /// </summary>
    private static int Id(JsonElement res, string field = "extraMessage")
    {
        // int.Parse throws if the field is absent from the text or is not a number.
        return int.Parse(Ok(res).GetProperty(field).GetString()!);
    }
}
