/*
 * Declares two asynchronous reads of collection sale summaries, one monthly and one daily. Both
 * are keyed by the same productPath string, so one path serves both views.
 */
using WelbeRex.Core.Infrastructure.Domain.Collections;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories
{
    public interface ISaleSummaryRepository
    {
        Task<IEnumerable<CollectionSaleSummaryMonthly>> GetMonthlyCollectionSaleSummariesAsync(string productPath);
        Task<IEnumerable<CollectionSaleSummaryDaily>> GetDailyCollectionSaleSummariesAsync(string productPath);
    }
}
