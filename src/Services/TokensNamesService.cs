/*
 * Finds a token's display name from the "Name" attribute of a crypto record matched by contract
 * address and token id. It returns an empty string when nothing is found.
 */
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories.V2;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IServices;
using WelbeRex.Core.Infrastructure.Domain.V2.Cryptos;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Services {
	public class TokensNamesService : ITokensNamesService {
		private readonly ICryptosRepository _cryptosRepository;

		public TokensNamesService(ICryptosRepository cryptosRepository) {
			_cryptosRepository = cryptosRepository;
		}

		public async Task<string> GetTokenName(IEnumerable<string> contractAddresses, string tokenId) {
            var tokenName = string.Empty;
			var tokensByTokenIdAndContractAddress = await _cryptosRepository.GetByContractAddressAndTokenId(contractAddresses, tokenId);
			
			if (tokensByTokenIdAndContractAddress.Any())
			{
				// Takes the first returned record whose TokenId equals the requested one.
				var attributes = tokensByTokenIdAndContractAddress.FirstOrDefault(c => c.TokenId == tokenId).Attributes;
				// A record without a "Name" attribute leaves the result empty.
				tokenName = attributes.TryGetValue("Name", out var name) ? name : tokenName;
			}
			
			return tokenName;
		}
	}
}
