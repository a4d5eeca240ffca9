/*
 * Declares a class with no members, so instances carry no data.
 */
namespace WelbeRex.Core.Infrastructure.Domain.Platforms
{
    public class PlatformDetailModel
    {
    }
}
