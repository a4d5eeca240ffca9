/*
 * Hosts the application in-process through WebApplicationFactory and lets tests resolve its
 * services and write rows straight into its Default database. Sql takes the connection string from
 * the app's own ISQLConnectionHelper, so test rows land where the repositories read, and
 * AddCollection builds on Sql.
 */
using Dapper;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using WelbeRex.Core.Infrastructure.Domain.Enums;
using WelbeRex.Core.Infrastructure.SQL.Contracts;

namespace WelbeRex.Core.Tests
{
    /// <summary>
    /// The back end as Program.cs joins it, on the databases that scripts/run.sh sets up; each test
    /// writes its own rows under names no other test uses.
    /// </summary>
    public class BackEnd : WebApplicationFactory<Program>
    {
        /// <summary>
        /// The N format gives 32 hex digits without hyphens, so Unique("chain") yields "chain-"
        /// plus 32 hex digits and tests sharing one database never see each other's rows.
        /// </summary>
        public static string Unique(string prefix) => $"{prefix}-{Guid.NewGuid():N}";

        /// <summary>
        /// Each call resolves from a fresh scope, so two calls for a scoped service give separate
        /// instances.
        /// </summary>
        public T Get<T>() => Services.CreateScope().ServiceProvider.GetRequiredService<T>();

        public async Task Sql(string sql, object parameters)
        {
            using var connection = new NpgsqlConnection(Get<ISQLConnectionHelper>().GetConnectionStringByType(ConnectionStringType.Default));
            await connection.ExecuteAsync(sql, parameters);
        }

        /// <summary>
        /// The platform goes into blockchain_id and blockchain_name is fixed as 'Chain'; Npgsql
        /// binds the string array as a PostgreSQL text array.
        /// </summary>
        public Task AddCollection(string productPath, string platform, int databaseTypeId, string[] contractAddresses, bool isShow = true, bool isEnabled = true, string paymentToken = "ETH") =>
            Sql(@"INSERT INTO collection_configurations (product_path, blockchain_id, blockchain_name, payment_token, database_type_id, contract_addresses, is_show, is_enabled)
                  VALUES (@productPath, @platform, 'Chain', @paymentToken, @databaseTypeId, @contractAddresses, @isShow, @isEnabled)",
                new { productPath, platform, paymentToken, databaseTypeId, contractAddresses, isShow, isEnabled });
    }
}
