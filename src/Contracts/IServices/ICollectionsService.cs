/*
 * Declares collection lookups by page, collection id, database type and platform. Most take a
 * nullable isShow that defaults to true, so a caller who omits it passes true, and must pass false
 * or null explicitly to request anything else.
 */
using WelbeRex.Core.Infrastructure.Domain.Collections;
using WelbeRex.Core.Infrastructure.Domain.Enums;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IServices
{
    public interface ICollectionsService
    {
        Task<IEnumerable<CollectionWithAddressModel>> GetCollectionsWithAddressAsync(int offset, int limit, string? blockchainId = null, string? contractAddress = null, int? databaseTypeId = null, bool? isShow = true);
        Task<CollectionWithAddressModel> GetCollectionWithAddressByCollectionIdAsync(string collectionId, bool? isShow = true);
        /// <summary>
        /// Returns a named tuple, so callers get the collection and its CollectionType from one
        /// awaited call.
        /// </summary>
        Task<(CollectionWithAddressModel Collection, CollectionType Type)> GetCollectionAndTypeWithAddressByCollectionIdAsync(string collectionId, bool? isShow = true);
        Task<(CollectionModel Collection, CollectionType Type)> GetCollectionAndTypeByCollectionIdAsync(string collectionId, bool? isShow = true);
        Task<List<CollectionModel>> GetIsShowCollectionListAsync(int? databaseTypeId = null, string platform = null);
        Task<CollectionModel> GetCollectionByIdAsync(string collectionId, bool? isShow = true);
        Task<List<CollectionContractAddressDetails>> GetV2ShownCollectionsAsync();
    }
}
