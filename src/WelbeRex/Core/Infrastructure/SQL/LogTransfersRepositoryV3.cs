/*
 * Reads token transfers from the PostgreSQL transfers table through Dapper. A collection is
 * identified by its product_path, and a transfer is selected by token id and, optionally, by
 * contract address.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V3;
using WelbeRex.Core.Infrastructure.Domain.Collections;
using WelbeRex.Core.Infrastructure.Domain.Tokens;
using WelbeRex.Core.Infrastructure.Domain.V3.Blockchains;
using WelbeRex.Core.Infrastructure.SQL.Contracts;

namespace WelbeRex.Core.Infrastructure.SQL
{
    /// <summary>
    /// Transfers of one token of a collection, narrowed to one contract address when one is given.
    /// </summary>
    public class LogTransfersRepositoryV3 : BaseSQLRepository, ILogTransfersRepositoryV3
    {
        /// <summary>
        /// The connection helper is passed to the base class, which uses it to open connections
        /// with the Default connection string.
        /// </summary>
        public LogTransfersRepositoryV3(ISQLConnectionHelper connectionHelper) : base(connectionHelper)
        {
        }

        public Task<List<TokenTransferModel>> GetTokenTransfersByCollectionByTime(CollectionWithAddressModel collectionConfiguration, int limit, int offset, DateTime startAt, DateTime endAt) => throw new NotImplementedException();

        /// <summary>
        /// Returns the token's transfers oldest first. Only TokenId, TransferAt, FromAddress and
        /// ToAddress are selected, so TimeHeld and Name stay unset. A null address includes
        /// transfers from every contract of the collection.
        /// </summary>
        public async Task<List<TokenTransferModel>> GetTokenTransfersByCollectionAndToken(CollectionWithAddressModel collectionConfiguration, string tokenId, string address)
        {
            using var connection = CreateConnection();
            // The anonymous object's CollectionId property supplies @CollectionId, so the property
            // name and the parameter name must stay the same.
            var transfers = await connection.QueryAsync<TokenTransferModel>(
                @"SELECT token_id, transfer_at, from_address, to_address
                  FROM transfers WHERE product_path = @CollectionId AND token_id = @tokenId
                    AND (@address IS NULL OR contract_address = @address)
                  ORDER BY transfer_at",
                new { collectionConfiguration.CollectionId, tokenId, address });
            // The rows are copied into a List to match the declared return type.
            return transfers.ToList();
        }

        public Task<List<BlockchainWalletTransferModel>> GetTransfersByBlockchainIdAndWalletAddress(string blockchainId, string walletAddress, string connectionString) => throw new NotImplementedException();
    }
}
