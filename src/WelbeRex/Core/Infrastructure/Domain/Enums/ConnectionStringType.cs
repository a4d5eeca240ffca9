/*
 * Connection string kinds; Default is the only member and is what BaseSQLRepository requests.
 */
namespace WelbeRex.Core.Infrastructure.Domain.Enums
{
    public enum ConnectionStringType
    {
        Default
    }
}
