/*
 * Reads collection configurations from the repository and maps them to models with AutoMapper. It
 * also works out whether a collection is Contract or Product from its database type id: 2 means
 * Contract and any other value means Product. Most methods log exceptions and return null, an
 * empty list or a NotDefined tuple instead of throwing. The two exceptions are
 * GetCollectionByIdAsync and GetV2ShownCollectionsAsync, which let errors propagate.
 */
using AutoMapper;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories;
using WelbeRex.Core.Infrastructure.BusinessLogic.ExtensionMethods;
using WelbeRex.Core.Infrastructure.Domain.Collections;
using WelbeRex.Core.Infrastructure.Domain.Enums;
using Microsoft.Extensions.Logging;
using MongoDB.Driver;
using MongoDB.Driver.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IServices;
using WelbeRex.Core.Infrastructure.Domain.Tokens;
using WelbeRex.Core.Infrastructure.Domain.V3.LogSales;
using WelbeRex.Core.Infrastructure.BusinessLogic.Helpers;
using WelbeRex.Core.Infrastructure.Domain.Marketplaces;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Services {
	public class CollectionsService : ICollectionsService {
		private readonly IMapper _mapper;
		private readonly ICollectionConfigurationRepository _slamxCollectionConfigurationRepository;
		private readonly ILogger<CollectionsService> _logger;

		public CollectionsService(IMapper mapper,
			ICollectionConfigurationRepository slamxCollectionConfigurationRepository,
			ILogger<CollectionsService> logger) {
			_mapper = mapper;
			_slamxCollectionConfigurationRepository = slamxCollectionConfigurationRepository;
			_logger = logger;
		}

		public async Task<IEnumerable<CollectionWithAddressModel>> GetCollectionsWithAddressAsync(int offset,
			int limit, string blockchainId = null, string contractAddress = null, int? databaseTypeId = null, bool? isShow = true) {
			try
			{
				// The contract address filter and the paging go to the repository as given; the
				// product path filter is left null.
				var collections = await _slamxCollectionConfigurationRepository.GetContractAddressDetailsAsync(offset,
					limit, blockchainId, contractAddress, productPath: null, databaseTypeId: databaseTypeId, isShow: isShow);

				var mappedCollections = _mapper.Map<List<CollectionWithAddressModel>>(collections);
				return mappedCollections;
			}
			catch (Exception e)
			{
				// The call's parameters are logged as one structured object so the failing query
				// can be rebuilt; the caller then gets an empty list.
				_logger.LogError(e,
					"CollectionsService.GetCollectionsWithAddressAsync - {@ConfigurationParameters}",
					new
					{
						Offset = offset,
						Limit = limit,
						BlockchainId = blockchainId,
						ContractAddress = contractAddress,
						DatabaseTypeId = databaseTypeId,
						IsShow = isShow
					});

				return new List<CollectionWithAddressModel>();
			}
		}

		public async Task<CollectionWithAddressModel> GetCollectionWithAddressByCollectionIdAsync(string collectionId, bool? isShow = true) {
			try {
				// Fetches at most one record, using offset 0 and limit 1 filtered by product path;
				// no match gives null.
				var collection = await _slamxCollectionConfigurationRepository.GetContractAddressDetailsAsync(0, 1,
					platform: null, contractAddress: null, productPath: collectionId, databaseTypeId: null, isShow: isShow);
				return collection.Any() ? _mapper.Map<CollectionWithAddressModel>(collection.First()) : null;
			} catch (Exception e) {
				_logger.LogError(e, "CollectionsService.GetCollectionWithAddressByCollectionIdAsync - {ProductPath}", collectionId);
				return null;
			}
		}
		
		public async Task<(CollectionWithAddressModel Collection, CollectionType Type)> GetCollectionAndTypeWithAddressByCollectionIdAsync(string collectionId, bool? isShow = true) {
			try {
				var collectionJoined = await GetCollectionWithAddressByCollectionIdAsync(collectionId, isShow: isShow);
				// A missing collection yields (null, NotDefined), which callers use to tell "not
				// found" from a real type.
				if (collectionJoined == null) return (null, CollectionType.NotDefined);

				// For example, databaseTypeID 2 gives Contract; 1, 3 or any other value gives
				// Product.
				return (collectionJoined, collectionJoined?.databaseTypeID == 2 ? CollectionType.Contract : CollectionType.Product);
			} catch (Exception e) {
				_logger.LogError(e, "CollectionsService.GetCollectionAndTypeWithAddressByCollectionIdAsync - {ProductPath}", collectionId);
				return (null, CollectionType.NotDefined);
			}
		}
		
		public async Task<(CollectionModel Collection, CollectionType Type)> GetCollectionAndTypeByCollectionIdAsync(string collectionId, bool? isShow = true) {
			try {
				// Unlike the address-based variant, this one reads through GetCollectionByIdAsync,
				// whose errors are caught and logged here.
				var collectionJoined = await GetCollectionByIdAsync(collectionId, isShow: isShow);
				if (collectionJoined == null) return (null, CollectionType.NotDefined);
				
				return (collectionJoined, collectionJoined?.DatabaseTypeID == 2 ? CollectionType.Contract : CollectionType.Product);
			} catch (Exception e) {
				_logger.LogError(e, "CollectionsService.GetCollectionAndTypeByCollectionIdAsync - {ProductPath}", collectionId);
				return (null, CollectionType.NotDefined);
			}
		}
		
		public async Task<List<CollectionModel>> GetIsShowCollectionListAsync(int? databaseTypeId = null, string platform = null) {
			try {
				var collectionAddressesDetails = await _slamxCollectionConfigurationRepository.GetAllShownCollectionsAsync(databaseTypeId, platform);
				// An empty result gives null rather than an empty list, so callers must check for
				// null.
				return collectionAddressesDetails.Any() ? _mapper.Map<List<CollectionModel>>(collectionAddressesDetails) : null;
			} catch (Exception e) {
				_logger.LogError(e, "CollectionsService.GetIsShowCollectionListAsync - {DatabaseTypeId}", databaseTypeId);
				return null;
			}
		}

		public async Task<CollectionModel> GetCollectionByIdAsync(string collectionId, bool? isShow = true) {

			// isEnabled is passed as null, and no exception handling is done here.
			var collection = await _slamxCollectionConfigurationRepository.GetByProductPathAsync(collectionId, isShow, isEnabled: null);
			return collection != null ? _mapper.Map<CollectionModel>(collection) : null;
		}

		public async Task<List<CollectionContractAddressDetails>> GetV2ShownCollectionsAsync()
		{
			var shownCollection =
				await _slamxCollectionConfigurationRepository.GetContractAddressDetailsAsync(0, Int32.MaxValue, null, null, null, 2, true);

			// Records that lack any of the five fields are dropped.
			var filteredShown = shownCollection.Where(x => !string.IsNullOrEmpty(x.BlockchainId) &&
															!string.IsNullOrEmpty(x.BlockchainName) &&
															!string.IsNullOrEmpty(x.PaymentToken) &&
															!string.IsNullOrEmpty(x.ProductPath) &&
															!string.IsNullOrEmpty(x.ContractAddress));

			return filteredShown.ToList();
		}
	}
}
