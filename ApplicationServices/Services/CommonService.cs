/*
 * Implements the memberless common contract and keeps the repository passed to its constructor in
 * a private field.
 */
using BookingApp.ApplicationServices.Contracts;
using BookingApp.Repositories.Contracts;

namespace BookingApp.ApplicationServices.Services
{
    public class CommonService : ICommonService
    {
        private ICommonRepository _commonRepository;

        public CommonService(ICommonRepository commonRepository)
        {
            _commonRepository = commonRepository;
        }
    }
}
