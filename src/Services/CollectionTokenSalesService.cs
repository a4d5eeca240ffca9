/*
 * Returns the sales of one token in a collection, drawn from one of two sources chosen by the
 * collection's type. Contract collections read sale logs by contract address and map them with
 * AutoMapper. Product collections read from the sales repository. The sales are then grouped by
 * marketplace address, and each group is filled with that marketplace's name, display name and
 * icon. Last, each sale gets a price quote in USD and one in its payment token.
 */
using AutoMapper;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IServices;
using WelbeRex.Core.Infrastructure.BusinessLogic.Helpers;
using WelbeRex.Core.Infrastructure.Domain.Collections;
using WelbeRex.Core.Infrastructure.Domain.Tokens;
using WelbeRex.Core.Infrastructure.Domain.V2.LogSales;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V2;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V3;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Services {

    public class CollectionTokenSalesService : ICollectionTokenSalesService {
        private readonly ICollectionsService _collectionsService;
        private readonly ILogSalesRepositoryV2 _logSalesRepositoryV2;
        private readonly ISalesRepository _salesRepository;
        private readonly IMarketplaceRepository _marketplaceRepository;
        private readonly IMapper _mapper;

        public CollectionTokenSalesService(ICollectionsService collectionsService, ILogSalesRepositoryV2 logSalesRepositoryV2,
            ISalesRepository salesRepository, IMarketplaceRepository marketplaceRepository, IMapper mapper) {
            _collectionsService = collectionsService;
            _mapper = mapper;
            _logSalesRepositoryV2 = logSalesRepositoryV2;
            _salesRepository = salesRepository;
            _marketplaceRepository = marketplaceRepository;
        }

        /// <summary>
        /// When overrideIsShow is true, the collection lookup gets a null isShow instead of true.
        /// An unknown collection id returns null.
        /// </summary>
        public async Task<IEnumerable<TokenSaleModel>> GetSalesAsync(string collectionId, string tokenId, bool overrideIsShow = false, string address = null) {
            var isShow = CollectionHelper.GetIsShowFromOverrideIsShow(overrideIsShow);
            var (collection, type) = await _collectionsService.GetCollectionAndTypeWithAddressByCollectionIdAsync(collectionId, isShow);
            if (collection == null) return default;

            // Only the Contract and Product types pick a source; any other type yields null, which
            // the next check returns as is.
            var tokenSales = type switch {
                Domain.Enums.CollectionType.Contract => await GetTokenSalesAsyncV2(collection, tokenId, address),
                Domain.Enums.CollectionType.Product => await GetTokenSalesAsyncV3(collection, tokenId, address),
                _ => default
            };

            // Null or empty results are returned unchanged, so no marketplace lookups or quotes
            // are done for them.
            if (tokenSales is null || !tokenSales.Any()) return tokenSales;

            // Grouping means each distinct marketplace address is looked up once, not once per
            // sale.
            var marketplaceIndex = tokenSales.GroupBy(x => x.MarketplaceAddress);
            foreach (var marketplaceSales in marketplaceIndex) {
                var marketplace = await _marketplaceRepository.GetMarketplaceByContractAddressAsync(
                    marketplaceSales.Key);
                // Sales whose marketplace address has no record keep their marketplace fields as
                // the source set them.
                if (marketplace is null) continue;

                // The groups hold the same sale objects as tokenSales, so setting the fields here
                // changes the list that is returned.
                foreach (var marketplaceSale in marketplaceSales.ToList()) {
                    marketplaceSale.MarketplaceName = marketplace.Name;
                    marketplaceSale.MarketplaceDisplayName = marketplace.DisplayName;
                    marketplaceSale.MarketplaceIconURL = marketplace.IconURL;
                }
            }

            foreach (var tokenSale in tokenSales) {
                // With PriceUSD 12.5, Price 0.004 and PaymentToken "ETH", Quotes ends as USD →
                // {price: 12.5} and ETH → {price: 0.004}.
                var priceUsdDictionary = new Dictionary<string, decimal> { { "price", tokenSale.PriceUSD } };
                var priceDictionary = new Dictionary<string, decimal> { { "price", tokenSale.Price } };

                tokenSale.Quotes.Add("USD", priceUsdDictionary);
                // Skipped for USD payments, so the USD key is added only once and the native price
                // doesn't replace the USD one.
                if (tokenSale.PaymentToken != "USD")
                    tokenSale.Quotes.Add(tokenSale.PaymentToken, priceDictionary);
            }

            return tokenSales;
        }

        private async Task<List<TokenSaleModel>> GetTokenSalesAsyncV3(CollectionWithAddressModel collectionConfiguration, string tokenId, string address) {
            var tokenSales = await _salesRepository.GetTokenSalesAsync(collectionConfiguration, tokenId, address);
            return tokenSales;
        }

        private async Task<List<TokenSaleModel>> GetTokenSalesAsyncV2(CollectionWithAddressModel contract, string tokenId, string address) {
            IEnumerable<string> contractAddresses;

            // A non-blank address narrows the query to that single contract; otherwise every
            // contract address of the collection is searched.
            if (!string.IsNullOrWhiteSpace(address)) contractAddresses = new List<string> { address };
            else contractAddresses = contract.ContractAddressList;

            var tokenSalesList = await _logSalesRepositoryV2.GetSalesByTokenAsync(contractAddresses, tokenId);
            var mappedResult = _mapper.Map<List<TokenSaleModel>>(tokenSalesList);

            return mappedResult;
        }
    }
}
