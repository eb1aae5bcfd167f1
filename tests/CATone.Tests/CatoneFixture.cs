using System;
using System.Configuration;
using System.Data.SqlClient;
using Tests.Shared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CATone.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in as the README starts it (--schemas-under the checkout) and points
    /// db.connection.string.sqlserver at its Park database, the console's, so the CATone business classes reach their
    /// DAOs (ObjectFactory.GetDao, db.type 1) as the console's services do.
    /// </summary>
    public class CatoneFixture : IDisposable
    {
        readonly SqlServerStandIn server;
        public string ConnectionString { get; }

        public CatoneFixture()
        {
            server = new SqlServerStandIn("Park", "--schemas-under \"" + SqlServerStandIn.Root + "\"");
            ConnectionString = server.ConnectionString + ";Enlist=false";
            AppSettings.Set("db.connection.string.sqlserver", ConnectionString);
        }

        public object Scalar(string sql)
        {
            using (new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Suppress))
            using (var c = new SqlConnection(ConnectionString))
            {
                c.Open();
                object value;
                using (var cmd = new SqlCommand(sql, c)) value = cmd.ExecuteScalar();
                SqlConnection.ClearPool(c);
                return value;
            }
        }

        public void Dispose() => server.Dispose();
    }

    [CollectionDefinition("catone")]
    public class CatoneCollection : ICollectionFixture<CatoneFixture> { }
}
