/*
 * Declares address-to-name lookups. The two list-based methods return a string-to-string
 * dictionary, one of them also taking a platform, and the single-address method returns one
 * string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IServices
{
    public interface IOwnerNameLookupService
    {
        Task<Dictionary<string, string>> GetUserNamesByAddresses(List<string> addresses);
        Task<Dictionary<string, string>> GetUserNamesByAddressesAndPlatform(List<string> addresses, string platform);
        Task<string> GetUserNamesByAddressAndPlatform(string address, string platform);
    }
}
