using Dapper;
using Npgsql;
using WelbeRex.Core.Infrastructure.Domain.Enums;
using WelbeRex.Core.Infrastructure.SQL.Contracts;

namespace WelbeRex.Core.Infrastructure.SQL
{
    /// <summary>
    /// Opens PostgreSQL connections for the SQL repositories; snake_case columns map to the
    /// domain types' property names.
    /// </summary>
    public abstract class BaseSQLRepository
    {
        private readonly ISQLConnectionHelper _connectionHelper;

        static BaseSQLRepository()
        {
            DefaultTypeMap.MatchNamesWithUnderscores = true;
        }

        protected BaseSQLRepository(ISQLConnectionHelper connectionHelper)
        {
            _connectionHelper = connectionHelper;
        }

        protected NpgsqlConnection CreateConnection()
        {
            return new NpgsqlConnection(_connectionHelper.GetConnectionStringByType(ConnectionStringType.Default));
        }
    }
}
