using System;
using System.Configuration;
using System.Data.SqlClient;
using Tests.Shared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CATone.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in with 076's CATone schema and points db.connection.string.sqlserver at it, so the
    /// CATone business classes reach their DAOs (ObjectFactory.GetDao, db.type 1) as the console's services do.
    /// </summary>
    public class CatoneFixture : IDisposable
    {
        readonly SqlServerStandIn server;
        public string ConnectionString { get; }

        public CatoneFixture()
        {
            server = new SqlServerStandIn("CATone", "076_tordeniaosCATone/db");
            ConnectionString = server.ConnectionString + ";Enlist=false";
            SetAppSetting("db.connection.string.sqlserver", ConnectionString);
        }

        // Config.Get reads ConfigurationManager.AppSettings; the stand-in's port is only known now, so the setting is
        // laid over the config file's through the configuration system's own hook.
        static void SetAppSetting(string key, string value)
        {
            var field = typeof(ConfigurationManager).GetField("configSystem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            ConfigurationManager.GetSection("appSettings");
            var current = (System.Configuration.Internal.IInternalConfigSystem)field.GetValue(null);
            var over = current as OverridingConfigSystem ?? new OverridingConfigSystem(current);
            field.SetValue(null, over);
            over.Settings[key] = value;
        }

        sealed class OverridingConfigSystem : System.Configuration.Internal.IInternalConfigSystem
        {
            readonly System.Configuration.Internal.IInternalConfigSystem inner;
            public readonly System.Collections.Specialized.NameValueCollection Settings;
            public OverridingConfigSystem(System.Configuration.Internal.IInternalConfigSystem inner)
            {
                this.inner = inner;
                Settings = new System.Collections.Specialized.NameValueCollection((System.Collections.Specialized.NameValueCollection)inner.GetSection("appSettings"));
            }
            public object GetSection(string configKey) => configKey == "appSettings" ? Settings : inner.GetSection(configKey);
            public void RefreshConfig(string sectionName) => inner.RefreshConfig(sectionName);
            public bool SupportsUserConfig => inner.SupportsUserConfig;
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
