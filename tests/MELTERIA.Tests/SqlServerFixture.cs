using System;
using TordeNia.CardSystem.Function;
using Tests.Shared;
using Xunit;

namespace MELTERIA.Tests
{
    /// <summary>
    /// The SQL Server stand-in with the MELTERIA one-card schema (015_MELTERIADAL/db, Pageation of 060);
    /// DbHelperMSSQL points at it.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        readonly SqlServerStandIn server = new SqlServerStandIn("Melteria",
            "060_TordeNiaCardSystemFunction/db/Pageation.sql", "015_MELTERIADAL/db/MELTERIA.sql",
            // the operators (Pub_Operator), the role DAL's, as the Melteria database holds them
            "079_TordeNiaCardSystemRoleDAL/db/Roles.sql");

        public SqlServerFixture()
        {
            DbHelperMSSQL.connectionString = server.ConnectionString;
        }

        public void Dispose() => server.Dispose();
    }

    [CollectionDefinition("SqlServer")]
    public class SqlServerCollection : ICollectionFixture<SqlServerFixture> { }
}
