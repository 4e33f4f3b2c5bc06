/*
 * Drives the room endpoints end to end, with a merchant client creating rooms under a franchise
 * client and the franchise verifying them once the merchant submits. Owner supplies the users and
 * an address in a new city. CreateRoom returns each new room id, and MakeSubmittable adds the
 * nearby place and pictures that submission demands. Status calls updateRoomStatus and hands back
 * its message, which the tests compare with the rule's wording. Every test builds its own users,
 * places and rooms, so its lists and counts cover only what it made.
 */
using Xunit;

namespace BookingApp.Tests;

/// <summary>
/// Because the class joins the "api" collection, xUnit passes every class in that collection the
/// same ApiFixture through the constructor and runs them one after another instead of in parallel.
/// </summary>
[Collection("api")]
public class RoomTests
{
    private readonly ApiFixture _fixture;

    public RoomTests(ApiFixture fixture)
    {
        _fixture = fixture;
    }

    /// <summary>
    /// A merchant under a new franchise, with an address in a new city.
    /// </summary>
    private async Task<(Api Merchant, Api Franchise, int City, int Address)> Owner()
    {
        var franchise = await _fixture.Client(1002);
        var merchant = await _fixture.Client(1004);
        // NewPlaces makes a fresh country, province, division and city. The address, and the city
        // search in the featured test, therefore hold only this test's data.
        var places = await merchant.NewPlaces();
        await merchant.Post("User/createAddress", new { countryId = places.Country, proviceId = places.Province, divId = places.Division, cityId = places.City, addressTitle = "Stay", adressDetail = "1 Lane" });
        // The address is found afterwards by reading the merchant's addresses and matching the
        // title "Stay" given just above.
        int address = Api.IdOf(await merchant.Get("User/GetAddress?id=0"), "Stay", "addressTitle", "addressId");
        return (merchant, franchise, places.City, address);
    }

    /// <summary>
    /// The default price of 1500 and size of 60 clear the status rule's minimums of 1000 per night
    /// and 50 sq feet, as the status test shows. Callers lower them only to trigger those refusals.
    /// </summary>
    private static async Task<int> CreateRoom(Api merchant, Api franchise, int address, string description, decimal price = 1500, int size = 60)
    {
        var created = await merchant.Post("Room/CreateRoom", new
        {
            roomBasicInfo = new { roomType = "Deluxe", roomDescription = description, roomSize = size, roomAddress = address, checkIn = "14:00", checkOut = "11:00", cancelPolicy = "Free", requiredDoc = "ID", ageRestriction = "18+", franchise = franchise.UserId, ownerId = merchant.UserId, pricePerNight = price },
            roomCapacity = new { adult = 2, children = 1, infant = 0 },
            roomBedDetails = new { bedType = "King", doubleBed = 1, singleBed = 0, washroom = 1 }
        });
        // The whole response is passed as the assertion message, so a failed create shows the
        // server's answer.
        Assert.True(created.GetProperty("status").GetBoolean(), created.ToString());
        // The new room id comes back as text in extraMessage. int.Parse throws if that text is
        // missing or not a number.
        return int.Parse(created.GetProperty("extraMessage").GetString()!);
    }

    /// <summary>
    /// Adds one nearby place and three pictures, the minimums named by the rule's "min 1 nearby
    /// place" and "min 3 pictures" messages. The amenities count is already met because a new room
    /// comes with seven facilities.
    /// </summary>
    private static async Task MakeSubmittable(Api merchant, int room)
    {
        await merchant.Post("Room/createRoomNearbyPlace", new { roomId = room, placeName = "Fort", distance = 1.5 });
        foreach (var caption in new[] { "A", "B", "C" })
            await merchant.Upload("Room/AddRoomGallery", new() { ["v_doc_type"] = caption, ["UserId"] = room.ToString() });
    }

    /// <summary>
    /// The merchant submits with isActivated=true and the franchise verifies with
    /// isActivated=false. status=false withdraws or rejects.
    /// </summary>
    private static async Task<string?> Status(Api api, int room, bool status, bool isActivated) =>
        (await api.Get($"Room/updateRoomStatus?roomId={room}&status={status}&isActivated={isActivated}")).GetProperty("message").GetString();

    [Fact]
    public async Task MerchantBuildsARoomAndTheFranchiseVerifiesIt()
    {
        var (merchant, franchise, _, address) = await Owner();
        int room = await CreateRoom(merchant, franchise, address, "Sunny room");
        // A second room, deleted near the end, checks that getRoomByOwner drops deleted rooms and
        // still lists the verified one.
        int other = await CreateRoom(merchant, franchise, address, "Spare room");

        var facilities = (await merchant.Get($"Room/getRoomFacilities?roomId={room}")).GetProperty("data");
        // A fresh room already holds seven facilities spread over its categories, with no facility
        // added by the test.
        Assert.Equal(7, facilities.EnumerateArray().Sum(c => c.GetProperty("facilities").GetArrayLength()));
        int wifi = facilities[0].GetProperty("facilities")[0].GetProperty("facilityId").GetInt32();
        await merchant.Delete($"Room/delRoomFacility?facilityId={wifi}");
        var remaining = (await merchant.Get($"Room/getRoomRemainingFacilitiesByCat?roomId={room}&catId=1")).GetProperty("data");
        // After the first facility is deleted, category 1 must report exactly that one as
        // remaining. Re-adding it below empties the list again.
        int missing = Assert.Single(remaining.EnumerateArray()).GetProperty("facilityId").GetInt32();
        await merchant.Post("Room/AddRoomRemaingFacilitiesByCat", new { roomId = room, catId = 1, facilities = new[] { missing } });
        Assert.Empty((await merchant.Get($"Room/getRoomRemainingFacilitiesByCat?roomId={room}&catId=1")).GetProperty("data").EnumerateArray());
        // The re-read picks the first facility of the second category and marks it as carrying an
        // extra charge.
        int charged = (await merchant.Get($"Room/getRoomFacilities?roomId={room}")).GetProperty("data")[1].GetProperty("facilities")[0].GetProperty("facilityId").GetInt32();
        await merchant.Post("Room/updateFacilityAdditionalCharges", new { facilityId = charged, additionalCharges = true });

        await merchant.Post("Room/updateRoomBasicInfo", new { roomId = room, roomType = "Suite", roomDescription = "Sunny suite", roomSize = 70, pricePerNight = 2000 });
        await merchant.Post("Room/updateRoomCapacity", new { roomId = room, adult = 3, children = 1, infant = 1 });
        await merchant.Post("Room/updateRoomBedAndBath", new { roomId = room, bedType = "Queen", doubleBed = 2, singleBed = 1, extraBed = true, washroom = 2 });
        await merchant.Post("Room/updateRoomPolicy", new { roomId = room, checkIn = "15:00", checkOut = "12:00", cancelPolicy = "48h", ageRestriction = "none", requiredDoc = "Passport", petsAllowed = true });
        await merchant.Get($"Room/updateRoomAddress?roomId={room}&addressId={address}");
        await MakeSubmittable(merchant, room);
        // A second merchant client is a different user, so the server answers "Room not found" for
        // its upload and delete. The room keeps its place and three pictures, as the next asserts
        // check.
        var stranger = await _fixture.Client(1004);
        Assert.Equal("Room not found", (await stranger.Upload("Room/AddRoomGallery", new() { ["v_doc_type"] = "Mine", ["UserId"] = room.ToString() })).GetProperty("message").GetString());
        Assert.Equal("Room not found", (await stranger.Delete($"Room/delRoom?roomId={room}")).GetProperty("message").GetString());
        Assert.Single((await merchant.Get($"Room/getRoomNearbyPlaces?roomId={room}")).GetProperty("data").EnumerateArray());
        Assert.Equal(3, (await merchant.Get($"Room/GetRoomGallery?id={room}")).GetProperty("data").GetArrayLength());

        Assert.Equal("Room updated successfully", await Status(merchant, room, true, true));
        // The franchise's pending list holds only this room, because the spare room was never
        // submitted.
        var pending = await franchise.Post("Room/getRoomForFranchiseVerfication", new { ownedBy = franchise.UserId });
        Assert.Equal(room, Assert.Single(pending.GetProperty("data").EnumerateArray()).GetProperty("roomId").GetInt32());
        Assert.Equal("Room updated successfully", await Status(franchise, room, true, false));

        await merchant.Delete($"Room/delRoom?roomId={other}");
        var mine = await merchant.Post("Room/getRoomByOwner", new { ownedBy = merchant.UserId });
        Assert.True(Assert.Single(mine.GetProperty("data").EnumerateArray()).GetProperty("isVerified").GetBoolean());

        // The detail read must show every update made above: type Suite, three adults, a Queen
        // bed, three pictures, one nearby place and one linked address.
        var detail = (await merchant.Get($"Room/getRoomByRoomId?roomId={room}")).GetProperty("data")[0];
        Assert.Equal("Suite", detail.GetProperty("roomBasicInfo").GetProperty("roomType").GetString());
        Assert.Equal(3, detail.GetProperty("roomCapacity").GetProperty("adult").GetInt32());
        Assert.Equal("Queen", detail.GetProperty("roomBedDetails").GetProperty("bedType").GetString());
        Assert.Equal(3, detail.GetProperty("roomGalleries").GetArrayLength());
        Assert.Single(detail.GetProperty("roomNearbyPlaces").EnumerateArray());
        Assert.Single(detail.GetProperty("roomBasicInfo").GetProperty("userAddress").EnumerateArray());
    }

    [Fact]
    public async Task StatusRuleNamesWhatTheRoomLacksAndNeedsASubmitBeforeVerifying()
    {
        var (merchant, franchise, _, address) = await Owner();
        int cheap = await CreateRoom(merchant, franchise, address, "Cheap", price: 500);
        // A price of 500 is under the 1000 minimum, so the submit is refused. Setting status false
        // is still accepted for this room, by both the merchant and the franchise.
        Assert.Equal("Min price should be 1000 per night.", await Status(merchant, cheap, true, true));
        Assert.Equal("Room updated successfully", await Status(merchant, cheap, false, true));
        Assert.Equal("Room updated successfully", await Status(franchise, cheap, false, false));
        Assert.Equal("Min room size should be 50 sq feet.", await Status(merchant, await CreateRoom(merchant, franchise, address, "Small", size: 20), true, true));

        int room = await CreateRoom(merchant, franchise, address, "Bare");
        // The room passes price, size and amenities, so the first thing it lacks is a nearby
        // place. After one is added, the pictures become the missing item.
        Assert.Equal("Please add min 1 nearby place.", await Status(merchant, room, true, true));
        await merchant.Post("Room/createRoomNearbyPlace", new { roomId = room, placeName = "Park", distance = 2 });
        Assert.Equal("Please add min 3 pictures.", await Status(merchant, room, true, true));
        var facilities = (await merchant.Get($"Room/getRoomFacilities?roomId={room}")).GetProperty("data").EnumerateArray()
            .SelectMany(c => c.GetProperty("facilities").EnumerateArray()).Select(f => f.GetProperty("facilityId").GetInt32()).ToList();
        // Deleting three of the seven default facilities leaves four, one short of five. That
        // message wins even though pictures are still missing, so amenities are checked before
        // pictures.
        foreach (var id in facilities.Take(3))
            await merchant.Delete($"Room/delRoomFacility?facilityId={id}");
        Assert.Equal("Please add min 5 amenities.", await Status(merchant, room, true, true));

        int ready = await CreateRoom(merchant, franchise, address, "Ready");
        await MakeSubmittable(merchant, ready);
        // The franchise cannot verify a room that was never submitted. The room is then submitted
        // and withdrawn, and a withdrawn room must not appear in the pending list.
        Assert.StartsWith("This room is not submitted", await Status(franchise, ready, true, false));
        await Status(merchant, ready, true, true);
        await Status(merchant, ready, false, true);
        Assert.Empty((await franchise.Post("Room/getRoomForFranchiseVerfication", new { ownedBy = franchise.UserId })).GetProperty("data").EnumerateArray());
    }

    [Fact]
    public async Task VerifiedRoomsAreFeaturedFoundAndShown()
    {
        var (merchant, franchise, city, address) = await Owner();
        // Eight hex characters from a new Guid give a word that only this test's room descriptions
        // contain.
        string word = "Word" + Guid.NewGuid().ToString("N")[..8];
        int room = await CreateRoom(merchant, franchise, address, $"Quiet {word} room");
        int hidden = await CreateRoom(merchant, franchise, address, $"Unlisted {word} room");
        await MakeSubmittable(merchant, room);
        await Status(merchant, room, true, true);
        await Status(franchise, room, true, false);

        var guest = await _fixture.Client();
        var featured = await guest.Get("Stay/getFeaturedStays?pageNo=1&pageSize=50");
        // The verified room must appear among up to 50 featured stays. Other tests' stays may also
        // be there, hence Contains.
        Assert.Contains(featured.GetProperty("data").EnumerateArray(), s => s.GetProperty("roomBasicInfo").GetProperty("roomId").GetInt32() == room);

        static IEnumerable<int> Ids(System.Text.Json.JsonElement res) => res.GetProperty("data").EnumerateArray().Select(s => s.GetProperty("roomBasicInfo").GetProperty("roomId").GetInt32());
        // The city is new, so exactly the verified room matches. The unsubmitted "hidden" room
        // does not appear even though it shares the city and the word.
        Assert.Equal(new[] { room }, Ids(await guest.Post("Stay/getStays", new { cityId = city })));
        // A lower-cased word still finds the description that contains it mixed-case, so the
        // search ignores case.
        Assert.Equal(new[] { room }, Ids(await guest.Post("Stay/getStays", new { search = word.ToLower() })));
        // When both filters are given, they must hold together: the right city with a word no room
        // contains yields nothing.
        Assert.Empty(Ids(await guest.Post("Stay/getStays", new { cityId = city, search = "absent" + word })));

        var stay = (await guest.Get($"Stay/getStayById?stayId={room}")).GetProperty("data")[0];
        Assert.Equal(7, stay.GetProperty("roomFacilities").EnumerateArray().Sum(c => c.GetProperty("facilities").GetArrayLength()));
        Assert.Equal(3, stay.GetProperty("roomGalleries").GetArrayLength());
        Assert.Equal(2, stay.GetProperty("roomCapacity").GetProperty("adult").GetInt32());
        // Asking for an unverified room by id answers with empty data instead of an error.
        Assert.Empty(Ids(await guest.Get($"Stay/getStayById?stayId={hidden}")));
        // The raw HttpClient is used here to read the status code: stay id 0 is answered with 400
        // Bad Request.
        Assert.Equal(System.Net.HttpStatusCode.BadRequest, (await guest.Http.GetAsync("api/Stay/getStayById?stayId=0")).StatusCode);

        Assert.Contains((await guest.Get("Utils/GetAllCitiesByFlag?flag=1")).GetProperty("data").EnumerateArray(), c => c.GetProperty("cityId").GetInt32() == city);
        var perCity = await guest.Get("Utils/getNumberOfRoomsPerCity");
        // The per-city figure for the new city is 1, since one verified room from one merchant is
        // listed there.
        Assert.Equal(1, perCity.GetProperty("data").EnumerateArray().Single(c => c.GetProperty("cityId").GetInt32() == city).GetProperty("noOfMerchants").GetInt32());
    }
}
