/*
 * Declares asynchronous Platform reads. Two return sequences, three return a single
 * PlatformDetailModel looked up by name or numeric id, and one maps a platform name to an int.
 */
using WelbeRex.Core.Infrastructure.Domain.Platforms;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories
{
    public interface IPlatformRepository
    {
        Task<IEnumerable<Platform>> GetAllAsync();
        Task<IEnumerable<Platform>> GetBlockchainsAsync();
        Task<PlatformDetailModel> GetByNameAsync(string name);
        Task<PlatformDetailModel> GetByIdAsync(int id);
        Task<PlatformDetailModel> GetPlatformSymbolByNameAsync(string name);
        /// <summary>
        /// This is the only member here that takes a caller-supplied connection string and lacks
        /// the Async suffix, though it still returns a Task.
        /// </summary>
        Task<int> GetShardPlatformIDByName(string connectionString, string platformName);
    }
}
