/*
 * Reads LogTransfer documents from the MongoDB LogTransfers collection, on top of the generic
 * members of BaseRepositoryV2.
 */
using MongoDB.Driver;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V2;
using WelbeRex.Core.Infrastructure.Domain.V2.LogTransfers;

namespace WelbeRex.Core.Infrastructure.Mongo
{
    public class LogTransfersRepositoryV2 : BaseRepositoryV2<LogTransfer>, ILogTransfersRepositoryV2
    {
        /// <summary>
        /// Binds to the collection named LogTransfers.
        /// </summary>
        public LogTransfersRepositoryV2(IMongoDatabase database) : base(database, "LogTransfers")
        {
        }

        public Task<IEnumerable<LogTransfer>> GetTransfersByAddressAsync(IEnumerable<string> contractAddresses, int limit, int offset, DateTime? startAt, DateTime? endAt) => throw new NotImplementedException();

        /// <summary>
        /// Returns every transfer of tokenId under any listed contract address, unsorted. Callers
        /// that need time order have to sort by TimeStamp themselves.
        /// </summary>
        public async Task<IEnumerable<LogTransfer>> GetTransfersByAddressAndTokenIdAsync(IEnumerable<string> addresses, string tokenId) =>
            await Collection.Find(x => addresses.Contains(x.Address) && x.TokenId == tokenId).ToListAsync();

        public Task<IEnumerable<LogTransfer>> GetTransfersByBlockchainContractAddressesAndWalletAddress(IEnumerable<string> addresses, string walletAddress, int limit) => throw new NotImplementedException();

        public Task<List<LogTransfer>> GetMintTransfersAsync(List<string> addresses, List<string> tokenIds) => throw new NotImplementedException();
    }
}
