/*
 * One transfer of a token. The V3 query fills TokenId, TransferAt and both addresses, and leaves
 * TimeHeld and Name unset.
 */
using System;

namespace WelbeRex.Core.Infrastructure.Domain.Tokens
{
    public class TokenTransferModel
    {
        public string TokenId { get; set; }
        public DateTime TransferAt { get; set; }
        public string FromAddress { get; set; }
        public string ToAddress { get; set; }
        public TimeSpan? TimeHeld { get; set; }
        public string Name { get; set; }
    }
}
