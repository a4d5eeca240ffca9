/*
 * One wallet transfer row: collection id, time, sender and receiver, an optional holding duration
 * and the token name.
 */
using System;

namespace WelbeRex.Core.Infrastructure.Domain.V3.Blockchains
{
    public class BlockchainWalletTransferModel
    {
        public string CollectionId { get; set; }
        public DateTime TransferAt { get; set; }
        public string FromAddress { get; set; }
        public string ToAddress { get; set; }
        public TimeSpan? TimeHeld { get; set; }
        public string TokenName { get; set; }
    }
}
