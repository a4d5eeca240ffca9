/*
 * Declares asynchronous data access for collection configurations. Records are looked up by
 * product path or by contract address plus platform, or listed with paging and optional filters.
 * Reports cover market cap over time and the top sets, series, names and owners. Only the report
 * methods take a connection string from the caller.
 */
namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories
{
    using WelbeRex.Core.Infrastructure.Domain.Collections;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface ICollectionConfigurationRepository
    {
        Task<CollectionConfigurations> GetByProductPathAsync(string productPath);

        /// <summary>
        /// This overload adds the nullable isShow and isEnabled flags to the product-path lookup.
        /// </summary>
        Task<CollectionConfigurations> GetByProductPathAsync(string productPath, bool? isShow, bool? isEnabled);

        Task<IEnumerable<CollectionConfigurations>> GetAllPaginatedAsync(CollectionConfigurationParameters collectionConfigurationParametersModel);

        Task<string> GetProductPathByContractAddressAndPlatform(string contractAddress, string platform);

        Task<IEnumerable<CollectionConfigurations>> GetAllShownCollectionsAsync(int? databaseTypeId = null, string platform = null);

        /// <summary>
        /// By default, platform, contract address, product path and database type are null and
        /// isShow is true. A caller must pass isShow explicitly to change it.
        /// </summary>
        Task<IEnumerable<CollectionContractAddressDetails>> GetContractAddressDetailsAsync(int offset, int limit, string platform = null, string contractAddress = null, string productPath = null, int? databaseTypeId = null, bool? isShow = true);

        Task<IEnumerable<MarketCapOvertimeModel>> GetMarketCapOvertimeAsync(string connectionString, string interval);

        /// <summary>
        /// These top reports all take the same connection string, start and number parameters.
        /// Sets, series and owners return lists, while primary set items and names return a single
        /// model.
        /// </summary>
        Task<List<CollectionTopSetsCSVModel>> GetTopSetsCSVAsync(string connectionString, int start, int number);

        Task<List<CollectionTopSeriesCSVModel>> GetTopSeriesCSVAsync(string connectionString, int start, int number);

        Task<CollectionTopPrimarySetItemsModel> GetTopPrimarySetItemsCSVAsync(string connectionString, int start, int number);

        Task<CollectionGetTopNamesModel> GetTopNamesAsync(string connectionString, int start, int number);

        Task<List<CollectionTopOwnerModel>> GetTopOwnersAsync(string connectionString, int start, int number);

        Task<CollectionConfigurationByPath> GetCollectionConfigurationByPathAsync(string connectionString, string productPath);
    }
}
