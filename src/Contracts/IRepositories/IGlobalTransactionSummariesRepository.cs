using WelbeRex.Core.Infrastructure.Domain.Blockchains;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories
{
    /// <summary>
    /// Read side for transaction summaries at monthly, weekly, daily, yearly, interval, all-time
    /// and bucket grain. Only the yearly and all-time reads take no date range, so they always
    /// cover the whole stored history.
    /// </summary>
    public interface IGlobalTransactionSummariesRepository
    {
        /// <summary>
        /// Retrieves all monthly transaction summaries based on the start and end dates
        /// </summary>
        Task<IEnumerable<BlockchainMonthlyTransactionSummaryModel>> GetMonthlyAsync(DateTime startDate, DateTime endDate);

        /// <summary>
        /// Retrieves all daily transaction summaries based on the start and end dates
        /// </summary>
        Task<IEnumerable<BlockchainDailyTransactionSummaryModel>> GetDailyAsync(DateTime startDate, DateTime endDate);

        /// <summary>
        /// Retrieves all weekly transaction summaries based on the start and end dates
        /// </summary>
        Task<IEnumerable<BlockchainWeeklyTransactionSummaryModel>> GetWeeklyAsync(DateTime startDate, DateTime endDate);

        /// <summary>
        /// Retrieves all yearly transaction summaries
        /// </summary>
        Task<IEnumerable<GlobalYearlyTransactionSummaryModel>> GetYearlyAsync();

        /// <summary>
        /// Retrieves the generic summary for the specified interval, comparing the specified interval to the previous of the same type
        /// </summary>
        /// <param name="interval">The interval from today to summarize as a negative number i.e. Interval of -7 is 7 days ago!</param>
        /// <returns>Returns a single result comparing the interval specified to the previous interval of the same size, i.e. -7 compares last 7 days to the 7 days before that</returns>
        Task<GlobalIntervalSummary> GetIntervalSummaryAsync(int interval);

        /// <summary>
        /// Returns a single result containing the total transaction summaries and unique purchaser and sellers count for all time
        /// </summary>
        Task<TransactionSummaryModel> GetAllTimeSummaryAsync();

        /// <summary>
        /// Gets the summary of the most traded beta marketplace bucket values for every market within the dates specified
        /// </summary>
        /// <param name="startTime">Date to start search from</param>
        /// <param name="endTime">Date to end search</param>
        /// <returns>Entry for every marketplace you can purchase beta bucket values from</returns>
        Task<IEnumerable<BlockchainBucketTransactionSummaryModel>> GetBucketAsync(DateTime startTime, DateTime endTime);
    }
}
