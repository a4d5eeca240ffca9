/*
 * Looks up a marketplace's name, display name and icon in PostgreSQL by its contract address.
 */
using Dapper;
using System.Threading.Tasks;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories;
using WelbeRex.Core.Infrastructure.Domain.Marketplaces;
using WelbeRex.Core.Infrastructure.SQL.Contracts;

namespace WelbeRex.Core.Infrastructure.SQL
{
    public class MarketplaceRepository : BaseSQLRepository, IMarketplaceRepository
    {
        public MarketplaceRepository(ISQLConnectionHelper connectionHelper) : base(connectionHelper)
        {
        }

        public async Task<Marketplace> GetMarketplaceByContractAddressAsync(string marketplaceContractAddress)
        {
            using var connection = CreateConnection();
            // Returns null when no marketplace has that contract address. If several rows match,
            // the first one returned is used, and there is no ORDER BY to decide which one that
            // is.
            return await connection.QueryFirstOrDefaultAsync<Marketplace>(
                "SELECT name, display_name, icon_url FROM marketplaces WHERE contract_address = @marketplaceContractAddress",
                new { marketplaceContractAddress });
        }
    }
}
