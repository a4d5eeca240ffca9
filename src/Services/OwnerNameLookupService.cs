/*
 * Maps owner addresses to user names through the lookup repository, optionally filtered by
 * platform. The batch methods call the single-address lookup once for each distinct, non-empty
 * address. That lookup returns the first record's user name, or the address itself when there is
 * none.
 */
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories;
using WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IServices;
using WelbeRex.Core.Infrastructure.Domain.OwnerNames;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Services {
	public class OwnerNameLookupService : IOwnerNameLookupService {
		private readonly IOwnerNameLookupRepository _ownerNameLookupRepository;

		public OwnerNameLookupService(IOwnerNameLookupRepository ownerNameLookupRepository) {
			_ownerNameLookupRepository = ownerNameLookupRepository;
		}

		public Task<Dictionary<string, string>> GetUserNamesByAddresses(List<string> addresses) {
			// Passes a null platform to the lookup.
			return GetUserNamesByAddressesAndPlatform(addresses, null);
		}

		/// <summary>
		/// Null or empty addresses are skipped. Addresses with no user name map to themselves,
		/// because the single-address lookup falls back to the address. A repeated address is
		/// looked up and added once.
		/// </summary>
		public async Task<Dictionary<string, string>> GetUserNamesByAddressesAndPlatform(List<string> addresses, string platform) {
			var namesAdressses = new Dictionary<string, string>();

			foreach (var address in addresses.Where(d => !string.IsNullOrEmpty(d)).Distinct())
            {
				var currentName = await GetUserNamesByAddressAndPlatform(address, platform);
				
				if (!string.IsNullOrEmpty(currentName))
				{
					namesAdressses.Add(address, currentName);
				}
            }

			return namesAdressses;
		}

        public async Task<string> GetUserNamesByAddressAndPlatform(string address, string platform)
        {
			if (string.IsNullOrEmpty(address))
            {
				return string.Empty;
            }

			// A null result, no records, or a blank user name on the first record all fall back to
			// the address. For example, "abc" with no match returns "abc".
			var lookupNames = await _ownerNameLookupRepository.GetAllAsync(address, platform);
			var name = lookupNames?.FirstOrDefault()?.UserName ?? string.Empty;

			return string.IsNullOrEmpty(name) ? address : name;
		}
	}
}
