/*
 * Connector for SQL Server whose one override opens a new SqlConnection from the connection string
 * stored at construction; all other behavior is inherited from DbConnector.
 */
using System.Data.Common;
using System.Data.SqlClient;

namespace IxsaTro.Data.DbConnectors.MsSql
{
    public class MsSqlDbConnector : DbConnector
    {
        private string _connectionString;

        public MsSqlDbConnector(string connectionString)
        {
            _connectionString = connectionString;
        }

        public override DbConnection CreateConnection() => new SqlConnection(_connectionString);
    }
}
