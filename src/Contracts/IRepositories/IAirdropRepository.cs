/*
 * Declares asynchronous airdrop data access: an allocation lookup for one address on a platform,
 * and a snapshot over a date range.
 */
namespace WelbeRex.Core.Infrastructure.BusinessLogic.Contracts.IRepositories
{
    using WelbeRex.Core.Infrastructure.Domain.Airdrop;
    using System.Threading.Tasks;

    public interface IAirdropRepository
    {
        Task<AllocationModel> CheckAllocationAsync(string address, string platform);

        Task<SnapshotModel> GenerateSnapshotAsync(System.DateTime startDate, System.DateTime endDate);
    }
}
