/*
 * Extends the generic V2 repository for Crypto entities with queries by contract name, by contract
 * address, by token id and by date range, plus owner-collection lookups. Attribute filters travel
 * as string dictionaries. The three GetCryptoFilterAttributesAsync overloads return rows as
 * string-to-string dictionaries instead of Crypto objects.
 */
using WelbeRex.Core.Infrastructure.Domain.OwnerCollections;
using WelbeRex.Core.Infrastructure.Domain.V2.Cryptos;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V2
{
    public interface ICryptosRepository : IBaseRepositoryV2<Crypto>
    {
        Task<List<Crypto>> GetAllByContractName(string name, int limit, int offset, string attributes);
        Task<List<Crypto>> GetAllByContractAddress(string address);
        Task<List<Crypto>> GetByContractAddressAndTokenId(IEnumerable<string> addresses, string tokenId);
        Task<List<Crypto>> GetAsync(List<string> contractAddresses, System.DateTime fromDate, System.DateTime toDate);
        Task<List<Dictionary<string, string>>> GetCryptoFilterAttributesAsync(List<string> addresses, List<string> attributes);
        Task<List<Dictionary<string, string>>> GetCryptoFilterAttributesAsync(List<string> addresses, List<string> ownerAddresses, List<string> attributes, IDictionary<string, string> queryAttributes);
        Task<List<Dictionary<string, string>>> GetCryptoFilterAttributesAsync(List<string> addresses, List<string> attributes, IDictionary<string, string> queryAttributes);
        Task<List<Crypto>> GetOwnerCollectionAsync(List<string> addresses, List<string> ownerAddresses, IDictionary<string, string> attributes);
        /// <summary>
        /// Overloads the inherited parameterless CountAsync. It takes the same
        /// GetOwnerCollectionModel as the GetOwnerCollectionAsync overload below, so a count and
        /// its matching page can share one request model.
        /// </summary>
        Task<long> CountAsync(GetOwnerCollectionModel model);
        Task<List<Crypto>> GetOwnerCollectionAsync(GetOwnerCollectionModel getOwnerCollectionModel);
    }
}
