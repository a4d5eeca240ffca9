/*
 * Reads Crypto documents from the MongoDB Cryptos collection and inherits the generic members of
 * BaseRepositoryV2. GetByContractAddressAndTokenId finds one token id across several contract
 * addresses.
 */
using MongoDB.Driver;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V2;
using WelbeRex.Core.Infrastructure.Domain.OwnerCollections;
using WelbeRex.Core.Infrastructure.Domain.V2.Cryptos;

namespace WelbeRex.Core.Infrastructure.Mongo
{
    public class CryptosRepository : BaseRepositoryV2<Crypto>, ICryptosRepository
    {
        /// <summary>
        /// Binds to the collection named Cryptos, so that name must match the collection in the
        /// database.
        /// </summary>
        public CryptosRepository(IMongoDatabase database) : base(database, "Cryptos")
        {
        }

        public Task<List<Crypto>> GetAllByContractName(string name, int limit, int offset, string attributes) => throw new NotImplementedException();

        public Task<List<Crypto>> GetAllByContractAddress(string address) => throw new NotImplementedException();

        /// <summary>
        /// Address is matched with $in and TokenId by exact string equality. For addresses [A, B]
        /// and token "7", documents from A and from B for token 7 are both returned, while "07"
        /// would not match. An empty address list returns an empty list.
        /// </summary>
        public Task<List<Crypto>> GetByContractAddressAndTokenId(IEnumerable<string> addresses, string tokenId) =>
            Collection.Find(x => addresses.Contains(x.Address) && x.TokenId == tokenId).ToListAsync();

        public Task<List<Crypto>> GetAsync(List<string> contractAddresses, DateTime fromDate, DateTime toDate) => throw new NotImplementedException();

        public Task<List<Dictionary<string, string>>> GetCryptoFilterAttributesAsync(List<string> addresses, List<string> attributes) => throw new NotImplementedException();

        public Task<List<Dictionary<string, string>>> GetCryptoFilterAttributesAsync(List<string> addresses, List<string> ownerAddresses, List<string> attributes, IDictionary<string, string> queryAttributes) => throw new NotImplementedException();

        public Task<List<Dictionary<string, string>>> GetCryptoFilterAttributesAsync(List<string> addresses, List<string> attributes, IDictionary<string, string> queryAttributes) => throw new NotImplementedException();

        public Task<List<Crypto>> GetOwnerCollectionAsync(List<string> addresses, List<string> ownerAddresses, IDictionary<string, string> attributes) => throw new NotImplementedException();

        public Task<long> CountAsync(GetOwnerCollectionModel model) => throw new NotImplementedException();

        public Task<List<Crypto>> GetOwnerCollectionAsync(GetOwnerCollectionModel getOwnerCollectionModel) => throw new NotImplementedException();
    }
}
