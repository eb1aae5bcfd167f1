using System;
using TordeNia.CardSystem.Function;
using Tests.Shared;
using Xunit;

namespace Gates.Tests
{
    /// <summary>
    /// The SQL Server stand-in with the schema scripts of the gate, canteen and car-elevator DAL parts;
    /// DbHelperMSSQL points at it.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        static readonly string[] SchemaDirs = { "060_TordeNiaCardSystemFunction", "015_MELTERIADAL", "020_NORLALIXDAL", "032_ELVENIXDAL", "080_BELRANORDAL" };
        readonly SqlServerStandIn server;
        public string ConnectionString => server.ConnectionString;

        public SqlServerFixture()
        {
            KeepAppSettingsAfterHttpRuntime();
            server = new SqlServerStandIn("CardSystem", Array.ConvertAll(SchemaDirs, d => d + "/db"));
            DbHelperMSSQL.connectionString = ConnectionString;
        }

        /// <summary>
        /// Outside a web host, Mono's HttpRuntime (which DataCache uses) replaces the configuration system with
        /// the web one, which finds no settings; the test run keeps reading its own config file instead.
        /// </summary>
        static void KeepAppSettingsAfterHttpRuntime()
        {
            var field = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            if (field == null) return;
            object own = field.GetValue(null);
            System.Web.HttpRuntime.Cache.Get("");
            field.SetValue(null, own);
        }

        public void Exec(string sql)
        {
            DbHelperMSSQL.ExecuteSql(sql);
        }

        public void Dispose() => server.Dispose();
    }

    [CollectionDefinition("SqlServer")]
    public class SqlServerCollection : ICollectionFixture<SqlServerFixture> { }
}
