/*
 * Declares one asynchronous read that takes no filter and returns a sequence of Index entities.
 */
using WelbeRex.Core.Infrastructure.Domain.NftIndexes;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories
{
    public interface IIndexRepository
    {
        Task<IEnumerable<Index>> GetAllAsync();
    }
}
