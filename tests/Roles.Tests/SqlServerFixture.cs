using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Report.Providers;
using Xunit.Abstractions;
using TordeNia.Center.Transport.Handlers;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using Tests.Shared;
using Xunit;

// Under Mono, once System.Web is touched (an HttpContext made, HttpRuntime.Cache read) ConfigurationManager serves
// the (absent) web configuration instead of App.config. The database collection therefore runs first, and its
// fixture reads everything the project's code takes from appSettings before System.Web is touched.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Roles.Tests.DatabaseFirst", "Roles.Tests")]


namespace Roles.Tests
{
    /// <summary>
    /// Starts stubs/SqlServer (the SQL Server stand-in) on the port App.config's DBConnection names, with the paging
    /// procedure of 060 and the role schema of 079/db; the DAL, DbContext and the report provider all read DBConnection.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        readonly SqlServerStandIn server;
        public string ConnectionString { get; } = ConfigurationManager.AppSettings["DBConnection"];
        /// <summary>The report engine's provider over DBConnection (it reads the setting when made).</summary>
        public DefaultDataProvider ReportData { get; } = new DefaultDataProvider();
        /// <summary>The centre's handler chain for park uploads (rows, then images); the handlers read the transport section when made.</summary>
        public Handler Transport { get; }

        public SqlServerFixture()
        {
            RuntimeHelpers.RunClassConstructor(typeof(TordeNia.CardSystem.Role.Factory.DataAccess).TypeHandle);
            DbHelperMSSQL.connectionString = ConnectionString;
            Transport = new OneRowsHandler(ConnectionString) { Next = new ImagesHandler(ConnectionString) };
            int port = int.Parse(new System.Data.SqlClient.SqlConnectionStringBuilder(ConnectionString).DataSource.Split(',')[1]);
            server = new SqlServerStandIn("CardSystemRoles", port, "060_TordeNiaCardSystemFunction/db/Pageation.sql", "079_TordeNiaCardSystemRoleDAL/db");
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }

    [CollectionDefinition("SqlServer")]
    public class SqlServerCollection : ICollectionFixture<SqlServerFixture> { }

    public class DatabaseFirst : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName.Contains("SqlServer") ? 0 : 1);
        }
    }
}
