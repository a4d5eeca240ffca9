/*
 * Row shape filled by the contract address details query. ContractAddress holds the first element
 * of the contract_addresses array and ContractAddressList holds the whole array. TotalSupply and
 * DatabaseTypeID may be null.
 */
namespace WelbeRex.Core.Infrastructure.Domain.Collections
{
    public class CollectionContractAddressDetails
    {
        public string ProductPath { get; set; }
        public string BlockchainId { get; set; }
        public string BlockchainName { get; set; }
        public string PaymentToken { get; set; }
        public string ContractAddress { get; set; }
        public int? TotalSupply { get; set; }
        public string CollectionImageUrl { get; set; }
        public int? DatabaseTypeID { get; set; }
        public string[] ContractAddressList { get; set; }
    }
}
