/*
 * Declares one asynchronous lookup of a token's name from a set of contract addresses and one
 * token id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IServices
{
    public interface ITokensNamesService
    {
        Task<string> GetTokenName(IEnumerable<string> contractAddresses, string tokenId);
    }
}
