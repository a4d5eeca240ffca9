using Microsoft.Extensions.Configuration;
using WelbeRex.Core.Infrastructure.Domain.Enums;
using WelbeRex.Core.Infrastructure.SQL.Contracts;

namespace WelbeRex.Core.Infrastructure.SQL
{
    /// <summary>
    /// Reads the connection string named after the type from the app's ConnectionStrings.
    /// </summary>
    public class SQLConnectionHelper : ISQLConnectionHelper
    {
        private readonly IConfiguration _configuration;

        public SQLConnectionHelper(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public string GetConnectionStringByType(ConnectionStringType connectionStringType)
        {
            return _configuration.GetConnectionString(connectionStringType.ToString());
        }
    }
}
