/*
 * One token sale as returned to callers: the sale's time, hash, prices, buyer, seller and payment
 * token, plus the marketplace's address, name, display name and icon. Quotes starts as an empty
 * nested dictionary, so entries can be added without a null check unless it is reassigned.
 */
using System;
using System.Collections.Generic;

namespace WelbeRex.Core.Infrastructure.Domain.Tokens
{
    public class TokenSaleModel
    {
        public DateTime Timestamp { get; set; }
        public string TransactionHash { get; set; }
        public decimal Price { get; set; }
        public decimal PriceUSD { get; set; }
        public string Buyer { get; set; }
        public string Seller { get; set; }
        public string PaymentToken { get; set; }
        public string MarketplaceAddress { get; set; }
        public string MarketplaceName { get; set; }
        public string MarketplaceDisplayName { get; set; }
        public string MarketplaceIconURL { get; set; }
        public Dictionary<string, Dictionary<string, decimal>> Quotes { get; set; } = new Dictionary<string, Dictionary<string, decimal>>();
    }
}
