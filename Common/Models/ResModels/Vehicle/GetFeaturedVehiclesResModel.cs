/*
 * Has the same shape as the paged vehicle answer and adds no members.
 */
namespace BookingApp.Common.Models.ResModels.Vehicle
{
    public class GetFeaturedVehiclesResModel : GetVehiclesResModel
    {

    }
}
