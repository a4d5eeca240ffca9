/*
 * Each test writes log sales, transfers or cryptos for four address and token keys through a V2
 * repository from the hosted back end, then asks for token 1 on the two wanted addresses. Only (a,
 * 1) and (b, 1) must come back: (a, 2) checks the token filter and (c, 1) the address filter.
 */
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V2;
using WelbeRex.Core.Infrastructure.Domain.V2.Cryptos;
using WelbeRex.Core.Infrastructure.Domain.V2.LogSales;
using WelbeRex.Core.Infrastructure.Domain.V2.LogTransfers;
using Xunit;

namespace WelbeRex.Core.Tests
{
    /// <summary>
    /// The V2 repositories through the real driver and the MongoDB stand-in: of documents of two
    /// wanted addresses, another address and another token, only the wanted ones come back.
    /// </summary>
    public class MongoRepositoryTests : IClassFixture<BackEnd>
    {
        private readonly BackEnd _backEnd;

        public MongoRepositoryTests(BackEnd backEnd)
        {
            _backEnd = backEnd;
        }

        private static (string[] Wanted, (string Address, string TokenId)[] All) Keys()
        {
            var wanted = new[] { BackEnd.Unique("a"), BackEnd.Unique("b") };
            // The "a-" and "b-" prefixes make wanted already sorted, which is why the results,
            // once ordered, compare straight with wanted.
            return (wanted, new[] { (wanted[0], "1"), (wanted[1], "1"), (wanted[0], "2"), (BackEnd.Unique("c"), "1") });
        }

        [Fact]
        public async Task SalesByTokenReturnOnlyTheTokenOnTheGivenAddresses()
        {
            var repository = _backEnd.Get<ILogSalesRepositoryV2>();
            var (wanted, all) = Keys();
            await repository.AddAsync(all.Select(key => new LogSale { Address = key.Address, TokenId = key.TokenId, Price = 2.5m }));

            var sales = await repository.GetSalesByTokenAsync(wanted, "1");

            Assert.Equal(wanted, sales.Select(sale => sale.Address).OrderBy(address => address));
            // Every returned sale keeps the decimal 2.5 it was written with.
            Assert.All(sales, sale => Assert.Equal(2.5m, sale.Price));
        }

        [Fact]
        public async Task TransfersByAddressAndTokenReturnOnlyTheTokenOnTheGivenAddresses()
        {
            var repository = _backEnd.Get<ILogTransfersRepositoryV2>();
            var (wanted, all) = Keys();
            await repository.AddAsync(all.Select(key => new LogTransfer { Address = key.Address, TokenId = key.TokenId, To = "to" }));

            var transfers = await repository.GetTransfersByAddressAndTokenIdAsync(wanted, "1");

            Assert.Equal(wanted, transfers.Select(transfer => transfer.Address).OrderBy(address => address));
        }

        [Fact]
        public async Task CryptosByAddressAndTokenReturnOnlyTheTokenOnTheGivenAddresses()
        {
            var repository = _backEnd.Get<ICryptosRepository>();
            var (wanted, all) = Keys();
            await repository.AddAsync(all.Select(key => new Crypto { Address = key.Address, TokenId = key.TokenId, Attributes = new() { ["Name"] = key.Address } }));

            var cryptos = await repository.GetByContractAddressAndTokenId(wanted, "1");

            // The Name attribute holds the address, so it shows which crypto came back.
            Assert.Equal(wanted, cryptos.Select(crypto => crypto.Attributes["Name"]).OrderBy(name => name));
        }
    }
}
