/*
 * Declares a synchronous mapping from a ConnectionStringType enum value to a connection string.
 */
using WelbeRex.Core.Infrastructure.Domain.Enums;

namespace WelbeRex.Core.Infrastructure.SQL.Contracts
{
    public interface ISQLConnectionHelper
    {
        string GetConnectionStringByType(ConnectionStringType connectionStringType);
    }
}
