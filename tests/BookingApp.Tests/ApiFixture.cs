using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BookingApp.Tests;

/// <summary>
/// The real program on the test host, against the bookingapp_test database that setup.sh made
/// (or the one BOOKINGAPP_TEST_DB names).
/// </summary>
public class ApiFixture : WebApplicationFactory<Program>
{
    protected override void ConfigureWebHost(Microsoft.AspNetCore.Hosting.IWebHostBuilder builder)
    {
        var database = Environment.GetEnvironmentVariable("BOOKINGAPP_TEST_DB") ?? "bookingapp_test";
        builder.UseSetting("ConnectionStrings:BookingApp",
            $"Server=127.0.0.1;Port=3306;Database={database};User ID=bookingapp;Password=bookingapp;");
    }

    /// <summary>
    /// A client, logged in as a new user of the given type when one is given.
    /// </summary>
    public async Task<Api> Client(int userType = 0)
    {
        var api = new Api(CreateClient());
        if (userType != 0)
        {
            api.Email = $"u{Guid.NewGuid():N}@example.test";
            await api.Post("Pub/Register", new { name = $"User {userType}", countryCode = "+1", mobile = "5550100", email = api.Email, password = "Secret123", userType });
            var login = await api.Post("Pub/Login", new { email = api.Email, password = "Secret123" });
            api.UserId = login.GetProperty("data").GetProperty("userId").GetInt32();
            api.Http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", login.GetProperty("token").GetString());
        }
        return api;
    }
}

[CollectionDefinition("api")]
public class ApiCollection : ICollectionFixture<ApiFixture>
{
}

/// <summary>
/// JSON calls on api/...; each answers the parsed body.
/// </summary>
public class Api
{
    public HttpClient Http { get; }
    public string Email { get; set; } = "";
    public int UserId { get; set; }

    public Api(HttpClient http)
    {
        Http = http;
    }

    public async Task<JsonElement> Post(string path, object body)
    {
        return await Read(await Http.PostAsJsonAsync("api/" + path, body));
    }

    public async Task<JsonElement> Get(string path)
    {
        return await Read(await Http.GetAsync("api/" + path));
    }

    public async Task<JsonElement> Delete(string path)
    {
        return await Read(await Http.DeleteAsync("api/" + path));
    }

    /// <summary>
    /// A new country, province, division and city with unique names, through api/Utils; the ids.
    /// </summary>
    public async Task<(int Country, int Province, int Division, int City)> NewPlaces()
    {
        var name = Guid.NewGuid().ToString("N")[..12];
        await Post("Utils/addUpdateCountry", new { name = "Country " + name, flag = "flag.png", isActive = true });
        int country = IdOf(await Get("Utils/GetCountries"), "Country " + name, "name", "countryId");
        await Post("Utils/addUpdateProvince", new { name = "Prov " + name, countryId = country });
        int province = IdOf(await Get($"Utils/GetProvince?id={country}"), "Prov " + name, "name", "provinceId");
        await Post("Utils/addUpdateDivision", new { name = "Div " + name, provinceId = province });
        int division = IdOf(await Get($"Utils/GetDivisions?id={province}"), "Div " + name, "name", "divId");
        await Post("Utils/addUpdateCity", new { cityName = "City " + name, divisionId = division });
        int city = IdOf(await Get($"Utils/getCities?id={division}"), "City " + name, "cityName", "cityId");
        return (country, province, division, city);
    }

    /// <summary>
    /// The answer, once its status is checked true.
    /// </summary>
    public static JsonElement Ok(JsonElement res)
    {
        Assert.True(res.GetProperty("status").GetBoolean(), res.ToString());
        return res;
    }

    /// <summary>
    /// The id of the item of data whose field has the given value.
    /// </summary>
    public static int IdOf(JsonElement list, string value, string field, string idField)
    {
        return list.GetProperty("data").EnumerateArray()
            .Single(x => x.GetProperty(field).GetString() == value).GetProperty(idField).GetInt32();
    }

    /// <summary>
    /// A multipart upload of a small PNG with the given form fields.
    /// </summary>
    public async Task<JsonElement> Upload(string path, Dictionary<string, string> fields, bool withFile = true)
    {
        var form = new MultipartFormDataContent();
        foreach (var field in fields)
            form.Add(new StringContent(field.Value), field.Key);
        if (withFile)
            form.Add(new ByteArrayContent(new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 }), "File", "photo.png");
        return await Read(await Http.PostAsync("api/" + path, form));
    }

    private static async Task<JsonElement> Read(HttpResponseMessage response)
    {
        var text = await response.Content.ReadAsStringAsync();
        Assert.True(response.IsSuccessStatusCode, $"{(int)response.StatusCode} {response.RequestMessage!.RequestUri}: {text}");
        return JsonDocument.Parse(text).RootElement;
    }
}
