/*
 * Reads LogSale documents from the MongoDB LogSales collection, on top of the generic members of
 * BaseRepositoryV2.
 */
using MongoDB.Driver;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V2;
using WelbeRex.Core.Infrastructure.Domain.V2.LogSales;

namespace WelbeRex.Core.Infrastructure.Mongo
{
    public class LogSalesRepositoryV2 : BaseRepositoryV2<LogSale>, ILogSalesRepositoryV2
    {
        /// <summary>
        /// Binds to the collection named LogSales.
        /// </summary>
        public LogSalesRepositoryV2(IMongoDatabase database) : base(database, "LogSales")
        {
        }

        /// <summary>
        /// Returns every sale of tokenId under any listed contract address. No sort is applied, so
        /// the order is whatever the server returns, and an empty address list yields no sales.
        /// </summary>
        public async Task<IEnumerable<LogSale>> GetSalesByTokenAsync(IEnumerable<string> Addresses, string tokenId) =>
            await Collection.Find(x => Addresses.Contains(x.Address) && x.TokenId == tokenId).ToListAsync();

        public Task<IEnumerable<LogSaleOwnerSummaryModel>> GetTopRecentOwnersAsync(IEnumerable<string> contractAddresses, IEnumerable<string> excludeOwners, string ownerProperty, int daysBack, int take, int offset) => throw new NotImplementedException();

        public Task<IEnumerable<LogSale>> GetAsync(IEnumerable<string> contractAddresses, DateTime fromDate, DateTime toDate) => throw new NotImplementedException();

        public Task<IEnumerable<LogSale>> GetLastAsync(DateTime from) => throw new NotImplementedException();

        public Task<IEnumerable<LogSale>> GetLastAsync(int take, DateTime? offsetAt, IEnumerable<string> contractAddresses, IEnumerable<string> excludedAddresses, DateTime? startAt = null, DateTime? endAt = null, string attributes = null) => throw new NotImplementedException();
    }
}
