namespace BookingApp.Data.Helpers;

/// <summary>
/// value.IsNullOrEmpty(), as the repositories call it; the token library no longer offers it publicly.
/// </summary>
public static class StringExtensions
{
    public static bool IsNullOrEmpty(this string? value) => string.IsNullOrEmpty(value);
}
