/*
 * Looks up the user names recorded in PostgreSQL for one wallet address.
 */
using Dapper;
using System.Collections.Generic;
using System.Threading.Tasks;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories;
using WelbeRex.Core.Infrastructure.Domain.OwnerNames;
using WelbeRex.Core.Infrastructure.SQL.Contracts;

namespace WelbeRex.Core.Infrastructure.SQL
{
    /// <summary>
    /// A null platform matches the address's entries on every platform.
    /// </summary>
    public class OwnerNameLookupRepository : BaseSQLRepository, IOwnerNameLookupRepository
    {
        public OwnerNameLookupRepository(ISQLConnectionHelper connectionHelper) : base(connectionHelper)
        {
        }

        public async Task<IEnumerable<OwnerNameLookup>> GetAllAsync(string address, string platform)
        {
            using var connection = CreateConnection();
            // One address can yield several names, for example one for each platform. An address
            // with no entries gives an empty sequence rather than null.
            return await connection.QueryAsync<OwnerNameLookup>(
                "SELECT user_name FROM owner_names WHERE address = @address AND (@platform IS NULL OR platform = @platform)",
                new { address, platform });
        }
    }
}
