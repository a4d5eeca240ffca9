/*
 * Declares asynchronous reads that return CSV-shaped owner models. Every method here takes a
 * connection string from the caller, so the caller chooses the database on each call.
 */
using WelbeRex.Core.Infrastructure.Domain.V3.Owners;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories
{
    public interface IOwnerRepository
    {
        Task<OwnerCSVModel> GetOwnerCSVAsync(string connectionString, string address);
        Task<List<OwnerCSVOvertimeModel>> GetOwnerCSVOvertimeAsync(string connectionString, string address, string fetchDataType);
        /// <summary>
        /// Returns a List, so callers get a materialized, countable result rather than a lazy
        /// sequence.
        /// </summary>
        Task<List<OwnerTopTokensCSVModel>> GetTopTokensCSVAsync(string connectionString, int start, int number, string series, string setName);
    }
}
