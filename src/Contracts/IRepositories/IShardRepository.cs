/*
 * Declares one parameterless asynchronous read that returns a sequence of Shards records from the
 * ConnectionStrings domain.
 */
using WelbeRex.Core.Infrastructure.Domain.ConnectionStrings;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories
{
    public interface IShardRepository
    {
        Task<IEnumerable<Shards>> GetAllAsync();
    }
}
