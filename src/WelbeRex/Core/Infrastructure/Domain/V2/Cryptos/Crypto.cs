/*
 * A document in the MongoDB Cryptos collection: contract address, token id and a map of string
 * attributes.
 */
using System.Collections.Generic;

namespace WelbeRex.Core.Infrastructure.Domain.V2.Cryptos
{
    public class Crypto : BaseEntityV2
    {
        public string Address { get; set; }
        public string TokenId { get; set; }
        public Dictionary<string, string> Attributes { get; set; }
    }
}
