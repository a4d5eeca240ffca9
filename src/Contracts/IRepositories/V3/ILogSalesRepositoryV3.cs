/*
 * Declares V3 sales reads that take a caller-supplied connection string and a list of product
 * paths, returning summaries and recent sales. Unlike the V2 interfaces, it does not inherit the
 * base repository.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WelbeRex.Core.Infrastructure.Domain.Collections;
using WelbeRex.Core.Infrastructure.Domain.V3.LogSales;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V3
{
    public interface ILogSalesRepositoryV3
    {
        Task<IEnumerable<LogSalesSummaryModel>> GetSalesSummariesAsync(string connectionString, List<string> productPaths);
        /// <summary>
        /// offsetAt is nullable but has no default, while startAt and endAt default to null.
        /// </summary>
        Task<List<CollectionsSalesModel>> GetRecentSalesOffsetAtAsync(string connectionString, List<string> productPaths, int limit, DateTime? offsetAt, DateTime? startAt = null, DateTime? endAt = null);
    }
}
