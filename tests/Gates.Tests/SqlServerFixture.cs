using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using TordeNia.CardSystem.Function;
using Xunit;

namespace Gates.Tests
{
    /// <summary>
    /// Starts stubs/SqlServer (the SQL Server stand-in) on a free 127.0.0.1 port with the schema scripts of
    /// the gate, canteen and car-elevator DAL parts, and points DbHelperMSSQL at it.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        static readonly string[] SchemaDirs = { "060_TordeNiaCardSystemFunction", "015_MELTERIADAL", "020_NORLALIXDAL", "032_ELVENIXDAL", "080_BELRANORDAL" };
        readonly Process server;
        readonly string dataDir;
        public string ConnectionString { get; }

        public SqlServerFixture()
        {
            KeepAppSettingsAfterHttpRuntime();
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Directory.Build.props")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string project = Path.Combine(root, "stubs", "SqlServer", "SqlServer.csproj");
            string dll = Path.Combine(root, "stubs", "SqlServer", "bin", "SqlServer.dll");
            if (!File.Exists(dll))
                using (var build = Process.Start(new ProcessStartInfo("dotnet", "build \"" + project + "\" -v q") { UseShellExecute = false }))
                    build.WaitForExit();

            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            dataDir = Path.Combine(Path.GetTempPath(), "sqlserver-standin-" + Guid.NewGuid().ToString("N"));
            string schemas = "";
            foreach (var d in SchemaDirs)
                schemas += " --schema \"" + Path.Combine(root, d, "db") + "\"";
            var psi = new ProcessStartInfo("dotnet", "\"" + dll + "\" --port " + port + " --data \"" + dataDir + "\" --fresh --exit-with-stdin" + schemas)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
            };
            server = Process.Start(psi);
            string line = server.StandardOutput.ReadLine();
            if (line == null || !line.Contains("listening"))
                throw new InvalidOperationException("SQL Server stand-in did not start: " + line);
            ConnectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=CardSystem;User ID=sa;Password=x;Connect Timeout=15";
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

        public void Dispose()
        {
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            try { if (!server.HasExited) server.Kill(); server.WaitForExit(5000); } catch (InvalidOperationException) { }
            try { Directory.Delete(dataDir, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("SqlServer")]
    public class SqlServerCollection : ICollectionFixture<SqlServerFixture> { }
}
