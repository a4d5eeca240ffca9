/*
 * A document in the MongoDB LogSales collection for one token sale. Address and TokenId locate the
 * token, followed by its timestamp, transaction hash, Price and PriceUSD, buyer, seller, payment
 * token and marketplace address.
 */
using System;

namespace WelbeRex.Core.Infrastructure.Domain.V2.LogSales
{
    public class LogSale : BaseEntityV2
    {
        public string Address { get; set; }
        public string TokenId { get; set; }
        public DateTime TimeStamp { get; set; }
        public string TransactionHash { get; set; }
        public decimal Price { get; set; }
        public decimal PriceUSD { get; set; }
        public string Buyer { get; set; }
        public string Seller { get; set; }
        public string PaymentToken { get; set; }
        public string MarketplaceAddress { get; set; }
    }
}
