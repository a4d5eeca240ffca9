/*
 * Extends the generic V2 repository for LogSale records with reads by token, by contract addresses
 * over a date range and by recency, plus an owner summary paged with take and offset.
 */
using WelbeRex.Core.Infrastructure.Domain.V2.LogSales;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V2
{
    public interface ILogSalesRepositoryV2 : IBaseRepositoryV2<LogSale>
    {
        Task<IEnumerable<LogSale>> GetSalesByTokenAsync(IEnumerable<string> Addresses, string tokenId);
        Task<IEnumerable<LogSaleOwnerSummaryModel>> GetTopRecentOwnersAsync(IEnumerable<string> contractAddresses, IEnumerable<string> excludeOwners, string ownerProperty, int daysBack, int take, int offset);
        Task<IEnumerable<LogSale>> GetAsync(IEnumerable<string> contractAddresses, DateTime fromDate, DateTime toDate);
        Task<IEnumerable<LogSale>> GetLastAsync(DateTime from);
        /// <summary>
        /// startAt, endAt and attributes default to null and offsetAt is nullable, so a caller must
        /// supply only take and the two address lists.
        /// </summary>
        Task<IEnumerable<LogSale>> GetLastAsync(int take, DateTime? offsetAt, IEnumerable<string> contractAddresses, IEnumerable<string> excludedAddresses, DateTime? startAt = null, DateTime? endAt = null, string attributes = null);
    }
}
