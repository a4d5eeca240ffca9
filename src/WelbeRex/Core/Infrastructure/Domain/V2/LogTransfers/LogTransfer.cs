/*
 * A document in the MongoDB LogTransfers collection recording that one token moved From one
 * address To another at TimeStamp.
 */
using System;

namespace WelbeRex.Core.Infrastructure.Domain.V2.LogTransfers
{
    public class LogTransfer : BaseEntityV2
    {
        public string Address { get; set; }
        public string TokenId { get; set; }
        public DateTime TimeStamp { get; set; }
        public string From { get; set; }
        public string To { get; set; }
    }
}
