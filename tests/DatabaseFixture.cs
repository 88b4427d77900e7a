using System;
using System.Data.SqlClient;
using System.IO;

using RENRILIA.Base.SystemFrameworks;
using SqlServerStandIn;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in in-process on the port of the tests' connection string, with a fresh
    /// database made from db/renrilia.sql.
    /// </summary>
    public sealed class DatabaseFixture : IDisposable
    {
        private readonly TdsServer server;
        private readonly string databaseFile = Path.Combine(Path.GetTempPath(), "renrilia-tests-" + Guid.NewGuid().ToString("N") + ".db");

        public DatabaseFixture()
        {
            string dataSource = new SqlConnectionStringBuilder(GConfiguration.ConnectionString).DataSource;
            int port = int.Parse(dataSource.Substring(dataSource.IndexOf(',') + 1));
            server = new TdsServer(port, databaseFile, Path.Combine(AppContext.BaseDirectory, "renrilia.sql"));
            server.Start();
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            server.Dispose();
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
