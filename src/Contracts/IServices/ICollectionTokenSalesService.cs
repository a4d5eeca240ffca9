/*
 * Declares a service that returns sales of one token in a collection by id. overrideIsShow
 * defaults to false and address defaults to null.
 */
using WelbeRex.Core.Infrastructure.Domain.Tokens;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IServices
{
    public interface ICollectionTokenSalesService
    {
        Task<IEnumerable<TokenSaleModel>> GetSalesAsync(string collectionId, string tokenId, bool overrideIsShow = false, string? address = null);
    }
}
