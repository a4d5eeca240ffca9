/*
 * Extends the generic V2 repository for LogTransfer records with four reads. One takes contract
 * addresses with limit, offset and nullable date bounds, one takes addresses and a token id, one
 * takes a wallet address, and one takes token ids for mint transfers.
 */
using System;

using WelbeRex.Core.Infrastructure.Domain.V2.LogTransfers;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V2
{
    public interface ILogTransfersRepositoryV2 : IBaseRepositoryV2<LogTransfer>
    {
        Task<IEnumerable<LogTransfer>> GetTransfersByAddressAsync(IEnumerable<string> contractAddresses, int limit, int offset, DateTime? startAt, DateTime? endAt);
        Task<IEnumerable<LogTransfer>> GetTransfersByAddressAndTokenIdAsync(IEnumerable<string> addresses, string tokenId);
        Task<IEnumerable<LogTransfer>> GetTransfersByBlockchainContractAddressesAndWalletAddress(IEnumerable<string> addresses, string walletAddress, int limit);
        Task<List<LogTransfer>> GetMintTransfersAsync(List<string> addresses, List<string> tokenIds);
    }
}
