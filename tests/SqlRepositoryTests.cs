/*
 * Runs the PostgreSQL repositories from the hosted back end against rows each test inserts through
 * BackEnd.Sql or AddCollection, under a unique platform, path or address. The tests pin the
 * filtering rules: a null argument drops its filter, isShow and isEnabled match only when given,
 * and a contract address narrows a token's sales and transfers.
 */
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V3;
using WelbeRex.Core.Infrastructure.Domain.Collections;
using Xunit;

namespace WelbeRex.Core.Tests
{
    /// <summary>
    /// The PostgreSQL repositories against a real PostgreSQL, on the rules that the endpoints rest on.
    /// </summary>
    public class SqlRepositoryTests : IClassFixture<BackEnd>
    {
        private readonly BackEnd _backEnd;

        public SqlRepositoryTests(BackEnd backEnd)
        {
            _backEnd = backEnd;
        }

        [Fact]
        public async Task ContractAddressDetailsFilterAndPageInProductPathOrder()
        {
            var repository = _backEnd.Get<ICollectionConfigurationRepository>();
            var platform = BackEnd.Unique("chain");
            // The platform string is also -a's second contract address, so filtering by it must
            // match any entry of the list, not just the first.
            await _backEnd.AddCollection(platform + "-a", platform, 2, new[] { "0xa1", platform });
            await _backEnd.AddCollection(platform + "-b", platform, 1, new[] { "0xb1" });
            await _backEnd.AddCollection(platform + "-c", platform, 2, new[] { "0xc1" }, isShow: false);

            // Paths strips the platform prefix, so results read "-a", "-b"; isShow defaults to
            // true.
            async Task<string[]> Paths(int offset, int limit, string contractAddress = null, string productPath = null, int? databaseTypeId = null, bool? isShow = true) =>
                (await repository.GetContractAddressDetailsAsync(offset, limit, platform, contractAddress, productPath, databaseTypeId, isShow))
                    .Select(details => details.ProductPath.Substring(platform.Length)).ToArray();

            Assert.Equal(new[] { "-a", "-b" }, await Paths(0, 10));
            // Offset 1 with limit 1 skips "-a" of ["-a", "-b"] and leaves "-b".
            Assert.Equal(new[] { "-b" }, await Paths(1, 1));
            // A null isShow also lets the hidden "-c" through.
            Assert.Equal(new[] { "-a", "-b", "-c" }, await Paths(0, 10, isShow: null));
            Assert.Equal(new[] { "-a" }, await Paths(0, 10, contractAddress: platform));
            Assert.Equal(new[] { "-b" }, await Paths(0, 10, databaseTypeId: 1));
            Assert.Equal(new[] { "-c" }, await Paths(0, 10, productPath: platform + "-c", isShow: false));
            // With the default isShow true the hidden "-c" is filtered out even when named.
            Assert.Empty(await Paths(0, 10, productPath: platform + "-c"));

            var first = (await repository.GetContractAddressDetailsAsync(0, 1, platform)).Single();
            Assert.Equal("0xa1", first.ContractAddress);
            // ContractAddress holds the first entry of ContractAddressList.
            Assert.Equal(new[] { "0xa1", platform }, first.ContractAddressList);
        }

        [Fact]
        public async Task ByProductPathFiltersOnIsShowAndIsEnabledOnlyWhenGiven()
        {
            var repository = _backEnd.Get<ICollectionConfigurationRepository>();
            var productPath = BackEnd.Unique("hidden");
            await _backEnd.AddCollection(productPath, "chain", 2, new[] { "0x1" }, isShow: false, isEnabled: false);

            // With both flags null the hidden, disabled row is still found.
            Assert.Equal(2, (await repository.GetByProductPathAsync(productPath, null, null)).DatabaseTypeID);
            Assert.NotNull(await repository.GetByProductPathAsync(productPath, false, false));
            // Asking for true on either flag drops a row stored with false.
            Assert.Null(await repository.GetByProductPathAsync(productPath, true, null));
            Assert.Null(await repository.GetByProductPathAsync(productPath, null, true));
        }

        [Fact]
        public async Task AnUnknownMarketplaceIsNull()
        {
            // An address with no row gives null.
            Assert.Null(await _backEnd.Get<IMarketplaceRepository>().GetMarketplaceByContractAddressAsync(BackEnd.Unique("0x")));
        }

        [Fact]
        public async Task OwnerNamesAreLookedUpOnOnePlatformOrAny()
        {
            var repository = _backEnd.Get<IOwnerNameLookupRepository>();
            var address = BackEnd.Unique("0x");
            await _backEnd.Sql("INSERT INTO owner_names (address, platform, user_name) VALUES (@address, 'eth', 'alice'), (@address, 'sol', 'bob')", new { address });

            Assert.Equal(new[] { "bob" }, (await repository.GetAllAsync(address, "sol")).Select(name => name.UserName));
            // Without a platform both rows come back; they are sorted before comparing because no
            // order is asserted.
            Assert.Equal(new[] { "alice", "bob" }, (await repository.GetAllAsync(address, null)).Select(name => name.UserName).OrderBy(name => name));
        }

        [Fact]
        public async Task SalesAndTransfersOfATokenAreNarrowedToTheGivenAddress()
        {
            var collection = new CollectionWithAddressModel { CollectionId = BackEnd.Unique("product") };
            await _backEnd.AddCollection(collection.CollectionId, "chain", 1, new[] { "0x1", "0x2" });
            // Token 7 sits on both addresses and token 8 only on 0x1; seller and from_address
            // repeat the address so each row can be told apart.
            foreach (var (address, tokenId) in new[] { ("0x1", "7"), ("0x2", "7"), ("0x1", "8") })
            {
                var row = new { collection.CollectionId, address, tokenId };
                await _backEnd.Sql("INSERT INTO sales (product_path, contract_address, token_id, timestamp, price, price_usd, seller) VALUES (@CollectionId, @address, @tokenId, now(), 1, 2, @address)", row);
                await _backEnd.Sql("INSERT INTO transfers (product_path, contract_address, token_id, transfer_at, from_address) VALUES (@CollectionId, @address, @tokenId, now(), @address)", row);
            }
            var sales = _backEnd.Get<ISalesRepository>();
            var transfers = _backEnd.Get<ILogTransfersRepositoryV3>();

            // A null address gives both token-7 rows and leaves out token 8.
            Assert.Equal(new[] { "0x1", "0x2" }, (await sales.GetTokenSalesAsync(collection, "7", null)).Select(sale => sale.Seller).OrderBy(seller => seller));
            Assert.Equal(new[] { "0x2" }, (await sales.GetTokenSalesAsync(collection, "7", "0x2")).Select(sale => sale.Seller));
            Assert.Equal(new[] { "0x1", "0x2" }, (await transfers.GetTokenTransfersByCollectionAndToken(collection, "7", null)).Select(transfer => transfer.FromAddress).OrderBy(from => from));
            Assert.Equal(new[] { "0x2" }, (await transfers.GetTokenTransfersByCollectionAndToken(collection, "7", "0x2")).Select(transfer => transfer.FromAddress));
        }
    }
}
