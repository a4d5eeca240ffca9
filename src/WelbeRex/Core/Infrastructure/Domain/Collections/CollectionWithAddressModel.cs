/*
 * Carries a collection's id, supply, icon and contract addresses. The V3 transfers query matches
 * CollectionId against the product_path column.
 */
using System.Collections.Generic;

namespace WelbeRex.Core.Infrastructure.Domain.Collections
{
    public class CollectionWithAddressModel
    {
        public string CollectionId { get; set; }
        public int? Supply { get; set; }
        public string IconUrl { get; set; }
        public int? databaseTypeID { get; set; }
        public IEnumerable<string> ContractAddressList { get; set; }
    }
}
