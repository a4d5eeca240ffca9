/*
 * Reads one token's sales with Dapper on a connection from CreateConnection and returns them as a
 * list of TokenSaleModel, oldest first.
 */
using Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V3;
using WelbeRex.Core.Infrastructure.Domain.Collections;
using WelbeRex.Core.Infrastructure.Domain.Tokens;
using WelbeRex.Core.Infrastructure.SQL.Contracts;

namespace WelbeRex.Core.Infrastructure.SQL
{
    /// <summary>
    /// Sales of one token of a collection, narrowed to one contract address when one is given.
    /// </summary>
    public class SalesRepository : BaseSQLRepository, ISalesRepository
    {
        public SalesRepository(ISQLConnectionHelper connectionHelper) : base(connectionHelper)
        {
        }

        public async Task<List<TokenSaleModel>> GetTokenSalesAsync(CollectionWithAddressModel collectionConfiguration, string tokenId, string address)
        {
            using var connection = CreateConnection();
            // A null address makes the "@address IS NULL" term true, so rows of any contract
            // address under the collection's product path match; a given address keeps only rows
            // with that contract_address. The anonymous object's CollectionId property binds to
            // @CollectionId.
            var sales = await connection.QueryAsync<TokenSaleModel>(
                @"SELECT timestamp, transaction_hash, price, price_usd, buyer, seller, payment_token, marketplace_address
                  FROM sales WHERE product_path = @CollectionId AND token_id = @tokenId
                    AND (@address IS NULL OR contract_address = @address)
                  ORDER BY timestamp",
                new { collectionConfiguration.CollectionId, tokenId, address });
            return sales.ToList();
        }
    }
}
