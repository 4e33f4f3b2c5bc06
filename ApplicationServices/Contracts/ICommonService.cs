/*
 * Declares a common service contract with no members, so implementing it requires nothing beyond
 * naming the type.
 */
using BookingApp.Common.Entities.ResModel;
using BookingApp.Common.Entities.ResModel.Utils;
using BookingApp.Common.Models;
using BookingApp.Common.Models.ResModels.Utils;

namespace BookingApp.ApplicationServices.Contracts
{
    public interface ICommonService
    {

    }
}
