/*
 * Calls the hosted back end over HTTP and checks the JSON it returns. The nested Data fixture
 * seeds once per class under a fresh platform: four collections, a marketplace, SQL sales and
 * transfers for the Product and Hidden paths, and MongoDB log sales, transfers and cryptos for the
 * Contract addresses through the app's V2 repositories. Each test then reads through an HttpClient
 * from CreateClient and picks fields by name.
 */
using System.Text.Json.Nodes;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V2;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IServices;
using WelbeRex.Core.Infrastructure.Domain.V2.Cryptos;
using WelbeRex.Core.Infrastructure.Domain.V2.LogSales;
using WelbeRex.Core.Infrastructure.Domain.V2.LogTransfers;
using Xunit;

namespace WelbeRex.Core.Tests
{
    /// <summary>
    /// One GET per endpoint on the running back end, on collections of one platform of its own: a Contract
    /// collection (MongoDB), a Product one (SQL), a hidden one and a Contract one with no payment token.
    /// </summary>
    public class EndpointTests : IClassFixture<EndpointTests.Data>
    {
        /// <summary>
        /// xUnit builds one Data for the test class and runs InitializeAsync before the first test,
        /// so every test sees the same seeded rows.
        /// </summary>
        public class Data : BackEnd, IAsyncLifetime
        {
            /// <summary>
            /// Unique names keep reruns against the same databases apart.
            /// </summary>
            public string Platform { get; } = Unique("chain");
            public string Marketplace { get; } = Unique("0xmarket");
            public string Contract => Platform + "-contract";
            public string Product => Platform + "-product";
            public string Hidden => Platform + "-hidden";

            public async Task InitializeAsync()
            {
                // Database type 2 gives the Contract type and 1 the Product type, as
                // ACollectionComesWithItsType checks. The Contract collection has two addresses:
                // sales are logged on -2 and transfers and cryptos on -1, so its endpoints must
                // search the whole address list.
                await AddCollection(Contract, Platform, 2, new[] { Contract + "-1", Contract + "-2" });
                await AddCollection(Product, Platform, 1, new[] { Product + "-1" });
                await AddCollection(Hidden, Platform, 1, new[] { Hidden + "-1" }, isShow: false);
                // With no payment token this collection is listed by /collections/shown but left
                // out of /collections/v2-shown.
                await AddCollection(Platform + "-unpaid", Platform, 2, new[] { "0x1" }, paymentToken: null);
                await Sql("INSERT INTO marketplaces (contract_address, name, display_name, icon_url) VALUES (@Marketplace, 'market', 'Market', 'icon')", this);
                foreach (var productPath in new[] { Product, Hidden })
                {
                    // Each contract_address is the path plus "-1", the collection's only address.
                    // The Hidden sale lets a test show that it is withheld unless overrideIsShow
                    // is given.
                    await Sql(@"INSERT INTO sales (product_path, contract_address, token_id, timestamp, price, price_usd, payment_token, marketplace_address)
                                VALUES (@productPath, @productPath || '-1', '1', now(), 3, 3, 'USD', 'none')", new { productPath });
                }
                await Sql("INSERT INTO transfers (product_path, contract_address, token_id, transfer_at, from_address) VALUES (@Product, @Product || '-1', '1', now(), 'minter')", this);
                // Token 2's sale must not appear on token 1's endpoint; token 1's Price 2 and
                // PriceUSD 5000 come back as the ETH and USD quotes.
                await Get<ILogSalesRepositoryV2>().AddAsync(new[]
                {
                    new LogSale { Address = Contract + "-2", TokenId = "1", Price = 2, PriceUSD = 5000, PaymentToken = "ETH", MarketplaceAddress = Marketplace },
                    new LogSale { Address = Contract + "-2", TokenId = "2", Price = 1, PriceUSD = 1, PaymentToken = "ETH", MarketplaceAddress = Marketplace }
                });
                await Get<ILogTransfersRepositoryV2>().AddAsync(new[] { new LogTransfer { Address = Contract + "-1", TokenId = "1", From = "minter" } });
                // Only token 1 has a Name attribute, so token 2's name comes back empty.
                await Get<ICryptosRepository>().AddAsync(new[]
                {
                    new Crypto { Address = Contract + "-1", TokenId = "1", Attributes = new() { ["Name"] = "Ape #1" } },
                    new Crypto { Address = Contract + "-1", TokenId = "2", Attributes = new() { ["Color"] = "Red" } }
                });
            }

            /// <summary>
            /// Nothing is deleted; the unique names keep leftover rows from touching later runs.
            /// </summary>
            Task IAsyncLifetime.DisposeAsync() => Task.CompletedTask;
        }

        private readonly Data _data;
        private readonly HttpClient _client;

        public EndpointTests(Data data)
        {
            _data = data;
            _client = data.CreateClient();
        }

        /// <summary>
        /// GetStringAsync throws on a status other than success, so a failed request fails the
        /// test.
        /// </summary>
        private async Task<JsonNode> GetJson(string url) => JsonNode.Parse(await _client.GetStringAsync(url));

        private static string[] Strings(JsonNode array, string name) => array.AsArray().Select(item => (string)item[name]).ToArray();

        [Fact]
        public async Task CollectionsArePagedAndFilteredWithTheirAddresses()
        {
            // Of the four collections, in product path order contract, hidden, product and unpaid,
            // the hidden one is dropped and limit 2 cuts off unpaid, leaving Contract then
            // Product.
            var collections = await GetJson($"/collections?offset=0&limit=2&blockchainId={_data.Platform}");

            Assert.Equal(new[] { _data.Contract, _data.Product }, Strings(collections, "collectionId"));
            Assert.Equal(new[] { _data.Contract + "-1", _data.Contract + "-2" }, collections[0]["contractAddressList"].AsArray().Select(address => (string)address));
        }

        [Fact]
        public async Task ACollectionComesWithItsType()
        {
            var contract = await GetJson($"/collections/{_data.Contract}");
            var product = await GetJson($"/collections/{_data.Product}/configuration");
            var hidden = await GetJson($"/collections/{_data.Hidden}/configuration?isShow=false");

            Assert.Equal(("Contract", _data.Contract), ((string)contract["type"], (string)contract["collection"]["collectionId"]));
            Assert.Equal(("Product", _data.Product), ((string)product["type"], (string)product["collection"]["productPath"]));
            Assert.Equal("Product", (string)hidden["type"]);
        }

        [Fact]
        public async Task AnUnknownCollectionIsNotDefinedAndHasNoSales()
        {
            var unknown = await GetJson("/collections/unknown-collection");

            Assert.Equal("NotDefined", (string)unknown["type"]);
            Assert.Null(unknown["collection"]);
            // The endpoint writes the literal body "null" when the collection is unknown.
            Assert.Equal("null", await _client.GetStringAsync("/collections/unknown-collection/tokens/1/sales"));
        }

        [Fact]
        public async Task ShownCollectionsLeaveOutTheHiddenAndV2OnesNeedEveryField()
        {
            var shown = await GetJson($"/collections/shown?platform={_data.Platform}");
            var v2Shown = Strings(await GetJson("/collections/v2-shown"), "productPath");

            // The hidden collection is left out; the rest come in product path order.
            Assert.Equal(new[] { _data.Contract, _data.Product, _data.Platform + "-unpaid" }, Strings(shown, "productPath"));
            Assert.Contains(_data.Contract, v2Shown);
            Assert.DoesNotContain(_data.Platform + "-unpaid", v2Shown);
        }

        [Fact]
        public async Task ContractSalesComeFromMongoDBWithMarketplaceAndQuotes()
        {
            var sale = Assert.Single((await GetJson($"/collections/{_data.Contract}/tokens/1/sales")).AsArray());

            Assert.Equal("market", (string)sale["marketplaceName"]);
            Assert.Equal(5000m, (decimal)sale["quotes"]["USD"]["price"]);
            Assert.Equal(2m, (decimal)sale["quotes"]["ETH"]["price"]);
        }

        [Fact]
        public async Task ProductSalesComeFromSqlAndAHiddenCollectionOnlyWithOverrideIsShow()
        {
            var sale = Assert.Single((await GetJson($"/collections/{_data.Product}/tokens/1/sales")).AsArray());

            // No marketplaces row is seeded for the address 'none', so marketplaceName is null,
            // and the only quote is the sale's USD.
            Assert.Equal(new[] { "USD" }, sale["quotes"].AsObject().Select(quote => quote.Key));
            Assert.Null(sale["marketplaceName"]);
            Assert.Equal("null", await _client.GetStringAsync($"/collections/{_data.Hidden}/tokens/1/sales"));
            Assert.Single((await GetJson($"/collections/{_data.Hidden}/tokens/1/sales?overrideIsShow=true")).AsArray());
        }

        [Fact]
        public async Task TransfersComeWithTheTokenNameOnContractsAndFromSqlOnProducts()
        {
            var contract = Assert.Single((await GetJson($"/collections/{_data.Contract}/tokens/1/transfers")).AsArray());
            var product = Assert.Single((await GetJson($"/collections/{_data.Product}/tokens/1/transfers")).AsArray());

            Assert.Equal(("Ape #1", "minter"), ((string)contract["name"], (string)contract["fromAddress"]));
            Assert.Equal("minter", (string)product["fromAddress"]);
        }

        [Fact]
        public async Task OwnerNamesTakeARepeatedAddressOnceAndFallBackToTheAddress()
        {
            var owner = BackEnd.Unique("0xowner");
            await _data.Sql("INSERT INTO owner_names (address, platform, user_name) VALUES (@owner, 'sol', 'bob')", new { owner });

            // The repeated address gives one key; "bob" is found on platform 'sol' because no
            // platform is given, and 0xnobody falls back to itself.
            var any = await GetJson($"/owners/names?addresses={owner}&addresses={owner}&addresses=0xnobody");
            // Only a 'sol' row exists, so on 'eth' the name falls back to the address.
            var onEth = await GetJson($"/owners/names?addresses={owner}&platform=eth");

            Assert.Equal(new[] { (owner, "bob"), ("0xnobody", "0xnobody") }, any.AsObject().Select(name => (name.Key, (string)name.Value)));
            Assert.Equal(owner, (string)onEth[owner]);
        }

        [Fact]
        public async Task ATokenNameIsItsNameAttributeOrEmpty()
        {
            // The crypto lives on -1, listed second, so the name must be searched on every given
            // address.
            var addresses = $"contractAddresses={_data.Contract}-2&contractAddresses={_data.Contract}-1";

            Assert.Equal("Ape #1", await _client.GetStringAsync($"/tokens/1/name?{addresses}"));
            Assert.Equal("", await _data.Get<ITokensNamesService>().GetTokenName(new[] { _data.Contract + "-1" }, "2"));
        }
    }
}
