/*
 * Registers the AutoMapper conversions that turn stored sale logs, transfer logs and collection
 * records into the models the business layer returns. Every map is declared in the constructor,
 * and AutoMapper reads them when this profile is added to its configuration. Callers then convert
 * objects through the mapper. Members that no ForMember call names are filled by AutoMapper's
 * same-name convention. Members marked Ignore are not assigned by the mapper, so the caller must
 * set them after mapping.
 */
namespace WelbeRex.Core.Infrastructure.BusinessLogic.Configuration
{
    using AutoMapper;
    using WelbeRex.Core.Infrastructure.Domain.Tokens;
    using WelbeRex.Core.Infrastructure.Domain.Collections;
    using WelbeRex.Core.Infrastructure.Domain.V3.Blockchains;
    using WelbeRex.Core.Infrastructure.Domain.V2.LogTransfers;
    using WelbeRex.Core.Infrastructure.Domain.V2.LogSales;

    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            // Quotes is ignored, so a mapped sale keeps whatever Quotes value the model's
            // constructor gives until a caller fills it.
            this.CreateMap<LogSale, TokenSaleModel>()
                .ForMember(dest => dest.Timestamp, expression => expression.MapFrom(x => x.TimeStamp))
                .ForMember(dest => dest.TransactionHash, expression => expression.MapFrom(x => x.TransactionHash))
                .ForMember(dest => dest.Price, expression => expression.MapFrom(x => x.Price))
                .ForMember(dest => dest.PriceUSD, expression => expression.MapFrom(x => x.PriceUSD))
                .ForMember(dest => dest.Buyer, expression => expression.MapFrom(x => x.Buyer))
                .ForMember(dest => dest.Seller, expression => expression.MapFrom(x => x.Seller))
                .ForMember(dest => dest.Quotes, expression => expression.Ignore());

            // The contract Address of the log becomes CollectionId here, so a wallet transfer is
            // keyed by contract address rather than by product path.
            this.CreateMap<LogTransfer, BlockchainWalletTransferModel>()
                .ForMember(dest => dest.CollectionId, expression => expression.MapFrom(x => x.Address))
                .ForMember(dest => dest.TransferAt, expression => expression.MapFrom(x => x.TimeStamp))
                .ForMember(dest => dest.ToAddress, expression => expression.MapFrom(x => x.To))
                .ForMember(dest => dest.FromAddress, expression => expression.MapFrom(x => x.From))
                .ForMember(dest => dest.TimeHeld, expression => expression.Ignore())
                .ForMember(dest => dest.TokenName, expression => expression.Ignore());

            // This is the same LogTransfer source as the previous map, but without CollectionId;
            // Name and TimeHeld are left for the caller.
            this.CreateMap<LogTransfer, TokenTransferModel>()
                .ForMember(dest => dest.TransferAt, expression => expression.MapFrom(x => x.TimeStamp))
                .ForMember(dest => dest.ToAddress, expression => expression.MapFrom(x => x.To))
                .ForMember(dest => dest.FromAddress, expression => expression.MapFrom(x => x.From))
                .ForMember(dest => dest.Name, expression => expression.Ignore())
                .ForMember(dest => dest.TimeHeld, expression => expression.Ignore());

            // CollectionId takes the ProductPath string, so in this model a collection is
            // identified by its path rather than by its contract address.
            this.CreateMap<CollectionContractAddressDetails, CollectionWithAddressModel>()
                .ForMember(model => model.CollectionId, expression => expression.MapFrom(model => model.ProductPath))
                .ForMember(model => model.Supply, expression => expression.MapFrom(model => model.TotalSupply))
                .ForMember(model => model.IconUrl, expression => expression.MapFrom(model => model.CollectionImageUrl));

            // There is no ForMember here, so every member is matched by name alone.
            this.CreateMap<CollectionConfigurations, CollectionModel>();
        }
    }
}
