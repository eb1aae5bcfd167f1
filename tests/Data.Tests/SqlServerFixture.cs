using System;
using TordeNia.CardSystem.Function;
using Tests.Shared;
using Xunit;

namespace Data.Tests
{
    /// <summary>
    /// The SQL Server stand-in with the schema scripts of 060_TordeNiaCardSystemFunction/db; DbHelperMSSQL points at it.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        readonly SqlServerStandIn server = new SqlServerStandIn("CardSystem", "060_TordeNiaCardSystemFunction/db");
        public string ConnectionString => server.ConnectionString;

        public SqlServerFixture()
        {
            DbHelperMSSQL.connectionString = ConnectionString;
        }

        public void Dispose() => server.Dispose();
    }

    [CollectionDefinition("SqlServer")]
    public class SqlServerCollection : ICollectionFixture<SqlServerFixture> { }
}
