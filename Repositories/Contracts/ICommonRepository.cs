namespace BookingApp.Repositories.Contracts
{
    /// <summary>
    /// No members yet; the common service only holds it.
    /// </summary>
    public interface ICommonRepository
    {

    }
}
