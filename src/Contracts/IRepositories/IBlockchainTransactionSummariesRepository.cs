/*
 * Declares asynchronous reads of transaction summaries for a single platform over a time window at
 * three granularities: monthly, daily and bucketed. Each method returns a sequence of its own
 * summary model.
 */
namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories
{
    using WelbeRex.Core.Infrastructure.Domain.Blockchains;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IBlockchainTransactionSummariesRepository
    {
        Task<IEnumerable<BlockchainMonthlyTransactionSummaryModel>> GetMonthlyAsync(string platform, DateTime startDate, DateTime endDate);

        Task<IEnumerable<BlockchainDailyTransactionSummaryModel>> GetDailyAsync(string platform, DateTime startDate, DateTime endDate);

        Task<IEnumerable<BlockchainBucketTransactionSummaryModel>> GetBucketAsync(string platform, DateTime startTime, DateTime endTime);
    }
}
