using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using TordeNia.CardSystem.Function;
using Xunit;

namespace ALROREN.Tests
{
    /// <summary>
    /// Starts stubs/SqlServer (the SQL Server stand-in) on a free 127.0.0.1 port with the access-management and
    /// elevator schemas (004_ALRORENAMDAL/db, 043_ALRORENACDAL/db, Pageation of 060) the report filter table (008) and the system settings (085) and points DbHelperMSSQL at it.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        readonly Process server;
        readonly string dataDir;
        public string ConnectionString { get; }

        public SqlServerFixture()
        {
            // The DAL factories read their appSettings key once. Under Mono the first use of HttpRuntime.Cache
            // (DataCache) switches the process to the web configuration, whose appSettings are empty, so both
            // factories read their setting before any of them caches.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ALROREN.AM.Factory.DataAccess).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ALROREN.AC.Factory.DataAccess).TypeHandle);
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
            dataDir = Path.Combine(Path.GetTempPath(), "alroren-sql-" + Guid.NewGuid().ToString("N"));
            string schemas = string.Concat(new[] {
                    Path.Combine(root, "060_TordeNiaCardSystemFunction", "db", "Pageation.sql"),
                    Path.Combine(root, "004_ALRORENAMDAL", "db", "ALROREN_AM.sql"),
                    Path.Combine(root, "043_ALRORENACDAL", "db", "ALROREN_AC.sql"),
                    Path.Combine(root, "008_ALRORENReportWebUIReport", "db", "Pub_ReportFilter.sql"),
                    Path.Combine(root, "085_ALRORENPub", "db", "Pub.sql") }
                .Select(f => " --schema \"" + f + "\""));
            var psi = new ProcessStartInfo("dotnet", "\"" + dll + "\" --port " + port + " --data \"" + dataDir + "\" --fresh" + schemas)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            server = Process.Start(psi);
            string line = server.StandardOutput.ReadLine();
            if (line == null || !line.Contains("listening"))
                throw new InvalidOperationException("SQL Server stand-in did not start: " + line);
            ConnectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=Alroren;User ID=sa;Password=x;Connect Timeout=15";
            DbHelperMSSQL.connectionString = ConnectionString;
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
