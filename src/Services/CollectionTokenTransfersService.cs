/*
 * Returns the transfers of one token in a collection, with the source picked by the collection's
 * type. Contract collections read transfer logs by contract address, map them with AutoMapper, and
 * then look up each transfer's token name. All other defined types go to the V3 repository, which
 * receives the collection model itself. A collection that can't be resolved gives null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V2;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V3;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IServices;
using WelbeRex.Core.Infrastructure.BusinessLogic.Helpers;
using WelbeRex.Core.Infrastructure.Domain.Tokens;
using AutoMapper;
using WelbeRex.Core.Infrastructure.Domain.Enums;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Services {
    public class CollectionTokenTransfersService : ICollectionTokenTransfersService {
        private readonly ICollectionsService _collectionsService;
        private readonly ILogTransfersRepositoryV2 _logTransfersRepository;
        private readonly ILogTransfersRepositoryV3 _logTransfersRespositoryV3;
        private readonly ITokensNamesService _tokensNamesService;
        private readonly IMapper _mapper;

        public CollectionTokenTransfersService(
            ICollectionsService collectionsService,
            ILogTransfersRepositoryV2 logTransfersRepository,
            ILogTransfersRepositoryV3 logTransfersRespositoryV3,
            ITokensNamesService tokensNamesService,
            IMapper mapper) {
            _collectionsService = collectionsService;
            _logTransfersRepository = logTransfersRepository;
            _logTransfersRespositoryV3 = logTransfersRespositoryV3;
            _tokensNamesService = tokensNamesService;
            _mapper = mapper;
        }

        /// <summary>
        /// When overrideIsShow is true, the collection lookup gets a null isShow instead of true.
        /// </summary>
        public async Task<IEnumerable<TokenTransferModel>> GetTransfersAsync(string collectionId, string tokenId, bool overrideIsShow = false, string address = null) {
            var isShow = CollectionHelper.GetIsShowFromOverrideIsShow(overrideIsShow);
            var (contract, type) = await _collectionsService.GetCollectionAndTypeWithAddressByCollectionIdAsync(collectionId, isShow);
            // NotDefined is what the collection service returns for a missing collection or a
            // failed lookup, so both cases give null.
            if(type == CollectionType.NotDefined) return null;
            // Any defined type other than Contract, such as Product, takes the V3 path.
            var transfers = type == CollectionType.Contract
                ? await GetTokenTransfersAsyncV2(contract, tokenId, address)
                : await GetTokenTransfersAsyncV3(contract, tokenId, address);
            return transfers;
        }
        private async Task<IEnumerable<TokenTransferModel>> GetTokenTransfersAsyncV2(
            Domain.Collections.CollectionWithAddressModel contract,
            string tokenId,
            string address) {
            
            // A blank or whitespace address counts as absent; the same list is used for the name
            // lookups below.
            var addresses = !string.IsNullOrWhiteSpace(address) ? new List<string> { address } : contract.ContractAddressList.ToList();
            var transfers = await _logTransfersRepository.GetTransfersByAddressAndTokenIdAsync(addresses, tokenId);
            var mappedData =  _mapper.Map<List<TokenTransferModel>>(transfers);

            // One awaited name lookup per transfer, run one after another, so the cost grows with
            // the number of transfers. A missing name becomes an empty string.
            foreach (var transfer in mappedData) {
                transfer.Name = await _tokensNamesService.GetTokenName(addresses, transfer.TokenId) ?? string.Empty;
            }

            return mappedData;
        }

        private async Task<IEnumerable<TokenTransferModel>> GetTokenTransfersAsyncV3(Domain.Collections.CollectionWithAddressModel contract,
            string tokenId, string address) {
            // The V3 repository gets the raw address argument, blank or not, and its result is
            // returned without mapping or names.
            var transfers = await _logTransfersRespositoryV3.GetTokenTransfersByCollectionAndToken(contract, tokenId, address);
            return transfers;
        }
    }
}
