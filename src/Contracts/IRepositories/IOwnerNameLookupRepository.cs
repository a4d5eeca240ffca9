/*
 * Declares one asynchronous query keyed by both an address and a platform string, returning a
 * sequence of OwnerNameLookup entries rather than a single record.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using WelbeRex.Core.Infrastructure.Domain.OwnerNames;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories
{
    public interface IOwnerNameLookupRepository
    {
        Task<IEnumerable<OwnerNameLookup>> GetAllAsync(string address, string platform);
    }
}
