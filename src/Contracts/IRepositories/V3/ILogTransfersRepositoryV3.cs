/*
 * Declares V3 transfer reads. Two are keyed by a CollectionWithAddressModel, one with a time
 * window plus limit and offset and one with a single token id and address. The third takes a
 * blockchain id, a wallet address and a connection string from the caller.
 */
using WelbeRex.Core.Infrastructure.Domain.Collections;
using WelbeRex.Core.Infrastructure.Domain.Tokens;
using WelbeRex.Core.Infrastructure.Domain.V3.Blockchains;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V3
{
    public interface ILogTransfersRepositoryV3
    {
        /// <summary>
        /// startAt and endAt are required, non-nullable DateTime values here, unlike the nullable
        /// bounds in the V2 transfers query.
        /// </summary>
        Task<List<TokenTransferModel>> GetTokenTransfersByCollectionByTime(CollectionWithAddressModel collectionConfiguration, int limit, int offset, System.DateTime startAt, System.DateTime endAt);
        Task<List<TokenTransferModel>> GetTokenTransfersByCollectionAndToken(CollectionWithAddressModel collectionConfiguration, string tokenId, string address);
        Task<List<BlockchainWalletTransferModel>> GetTransfersByBlockchainIdAndWalletAddress(string blockchainId, string walletAddress, string connectionString);
    }
}
