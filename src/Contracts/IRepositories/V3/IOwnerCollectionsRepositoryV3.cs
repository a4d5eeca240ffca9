/*
 * Declares one asynchronous read that takes a connection string and a list of token ids and
 * returns OwnerCollectionDataModel rows.
 */
using WelbeRex.Core.Infrastructure.Domain.V3.OwnerCollections;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V3
{
    public interface IOwnerCollectionsRepositoryV3
    {
        Task<List<OwnerCollectionDataModel>> GetTokensCSV(string connectionString, List<string> TokenIds);
    }
}
