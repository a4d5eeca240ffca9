/*
 * Reads collection_configurations rows from PostgreSQL through Dapper, each method opening its own
 * connection. Each optional filter is written as "@x IS NULL OR column = @x", so one query text
 * covers every combination of supplied filters. Column names map to properties by underscore
 * matching, which BaseSQLRepository turns on.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories;
using WelbeRex.Core.Infrastructure.Domain.Collections;
using WelbeRex.Core.Infrastructure.SQL.Contracts;

namespace WelbeRex.Core.Infrastructure.SQL
{
    /// <summary>
    /// Collection configurations; a null filter argument leaves that filter out.
    /// </summary>
    public class CollectionConfigurationRepository : BaseSQLRepository, ICollectionConfigurationRepository
    {
        /// <summary>
        /// The connection helper is passed to the base class, which uses it to open connections
        /// with the Default connection string.
        /// </summary>
        public CollectionConfigurationRepository(ISQLConnectionHelper connectionHelper) : base(connectionHelper)
        {
        }

        public Task<CollectionConfigurations> GetByProductPathAsync(string productPath) => throw new NotImplementedException();

        /// <summary>
        /// Returns null when no row matches. With isShow null and isEnabled true, for example, only
        /// enabled rows qualify, whatever their show flag.
        /// </summary>
        public async Task<CollectionConfigurations> GetByProductPathAsync(string productPath, bool? isShow, bool? isEnabled)
        {
            // The connection is disposed when the method returns; Dapper opens it for the query
            // and closes it afterwards.
            using var connection = CreateConnection();
            return await connection.QueryFirstOrDefaultAsync<CollectionConfigurations>(
                @"SELECT product_path, database_type_id FROM collection_configurations
                  WHERE product_path = @productPath AND (@isShow IS NULL OR is_show = @isShow)
                    AND (@isEnabled IS NULL OR is_enabled = @isEnabled)",
                new { productPath, isShow, isEnabled });
        }

        public Task<IEnumerable<CollectionConfigurations>> GetAllPaginatedAsync(CollectionConfigurationParameters collectionConfigurationParametersModel) => throw new NotImplementedException();

        public Task<string> GetProductPathByContractAddressAndPlatform(string contractAddress, string platform) => throw new NotImplementedException();

        /// <summary>
        /// Only rows with is_show set are returned, ordered by product_path. platform is matched
        /// against blockchain_id. For example, databaseTypeId 2 with no platform gives the shown
        /// rows of type 2 on every chain.
        /// </summary>
        public async Task<IEnumerable<CollectionConfigurations>> GetAllShownCollectionsAsync(int? databaseTypeId = null, string platform = null)
        {
            using var connection = CreateConnection();
            return await connection.QueryAsync<CollectionConfigurations>(
                @"SELECT product_path, database_type_id FROM collection_configurations
                  WHERE is_show AND (@databaseTypeId IS NULL OR database_type_id = @databaseTypeId)
                    AND (@platform IS NULL OR blockchain_id = @platform)
                  ORDER BY product_path",
                new { databaseTypeId, platform });
        }

        /// <summary>
        /// PostgreSQL arrays start at 1, so contract_addresses[1] is the first address, and it is
        /// NULL when the array is empty. ANY tests whether contractAddress is among the array's
        /// elements. OFFSET 20 LIMIT 10 returns rows 21 to 30 in product_path order. isShow
        /// defaults to true, so shown rows are all a caller gets unless it passes false or null
        /// explicitly.
        /// </summary>
        public async Task<IEnumerable<CollectionContractAddressDetails>> GetContractAddressDetailsAsync(int offset, int limit, string platform = null, string contractAddress = null, string productPath = null, int? databaseTypeId = null, bool? isShow = true)
        {
            using var connection = CreateConnection();
            return await connection.QueryAsync<CollectionContractAddressDetails>(
                @"SELECT product_path, blockchain_id, blockchain_name, payment_token, total_supply, collection_image_url,
                         database_type_id, contract_addresses[1] AS contract_address, contract_addresses AS contract_address_list
                  FROM collection_configurations
                  WHERE (@platform IS NULL OR blockchain_id = @platform)
                    AND (@contractAddress IS NULL OR @contractAddress = ANY (contract_addresses))
                    AND (@productPath IS NULL OR product_path = @productPath)
                    AND (@databaseTypeId IS NULL OR database_type_id = @databaseTypeId)
                    AND (@isShow IS NULL OR is_show = @isShow)
                  ORDER BY product_path OFFSET @offset LIMIT @limit",
                new { offset, limit, platform, contractAddress, productPath, databaseTypeId, isShow });
        }

        public Task<IEnumerable<MarketCapOvertimeModel>> GetMarketCapOvertimeAsync(string connectionString, string interval) => throw new NotImplementedException();

        public Task<List<CollectionTopSetsCSVModel>> GetTopSetsCSVAsync(string connectionString, int start, int number) => throw new NotImplementedException();

        public Task<List<CollectionTopSeriesCSVModel>> GetTopSeriesCSVAsync(string connectionString, int start, int number) => throw new NotImplementedException();

        public Task<CollectionTopPrimarySetItemsModel> GetTopPrimarySetItemsCSVAsync(string connectionString, int start, int number) => throw new NotImplementedException();

        public Task<CollectionGetTopNamesModel> GetTopNamesAsync(string connectionString, int start, int number) => throw new NotImplementedException();

        public Task<List<CollectionTopOwnerModel>> GetTopOwnersAsync(string connectionString, int start, int number) => throw new NotImplementedException();

        public Task<CollectionConfigurationByPath> GetCollectionConfigurationByPathAsync(string connectionString, string productPath) => throw new NotImplementedException();
    }
}
