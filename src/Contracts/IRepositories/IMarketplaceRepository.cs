/*
 * Declares one asynchronous lookup that takes a contract address string and returns a single
 * Marketplace rather than a collection.
 */
using WelbeRex.Core.Infrastructure.Domain.Marketplaces;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories
{
    public interface IMarketplaceRepository
    {
        Task<Marketplace> GetMarketplaceByContractAddressAsync(string marketplaceContractAddress);
    }
}
