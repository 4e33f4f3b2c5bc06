/*
 * Confirms the app is up: a guest fetches WeatherForecast and expects a successful response whose
 * body contains temperatureC.
 */
using Xunit;

namespace BookingApp.Tests;

[Collection("api")]
public class StartTests
{
    private readonly ApiFixture _fixture;

    public StartTests(ApiFixture fixture)
    {
        _fixture = fixture;
    }

    [Fact]
    public async Task WeatherForecastAnswers()
    {
        var api = await _fixture.Client();
        var response = await api.Http.GetAsync("WeatherForecast");
        Assert.True(response.IsSuccessStatusCode);
        Assert.Contains("temperatureC", await response.Content.ReadAsStringAsync());
    }
}
