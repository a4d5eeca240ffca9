/*
 * Declares one parameterless asynchronous read that returns SocialService entries as an enumerable
 * sequence for callers to iterate.
 */
using WelbeRex.Core.Infrastructure.Domain.SocialServices;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories
{
    public interface ISocialServiceRepository
    {
        Task<IEnumerable<SocialService>> GetSocialServicesAsync();
    }
}
