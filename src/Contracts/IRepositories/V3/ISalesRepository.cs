/*
 * Declares one asynchronous V3 read of TokenSaleModel rows for a single token, taking the
 * collection configuration plus a token id and an address string.
 */
using WelbeRex.Core.Infrastructure.Domain.Collections;
using WelbeRex.Core.Infrastructure.Domain.Tokens;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V3
{
    public interface ISalesRepository
    {
        Task<List<TokenSaleModel>> GetTokenSalesAsync(CollectionWithAddressModel collectionConfiguration,string tokenId, string address);
    }
}
