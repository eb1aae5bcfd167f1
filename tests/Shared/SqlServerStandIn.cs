using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Tests.Shared
{
    /// <summary>
    /// Starts stubs/SqlServer (the SQL Server stand-in) on 127.0.0.1 (a free port unless one is given) with the given
    /// schema scripts or folders (paths from the repository root) or its own options. Linked into each test project that needs a database.
    /// </summary>
    public sealed class SqlServerStandIn : IDisposable
    {
        readonly Process server;
        readonly string dataDir;
        public string ConnectionString { get; }
        public static readonly string Root = FindRoot();

        public SqlServerStandIn(string database, params string[] schemaFiles) : this(database, FreePort(), schemaFiles) { }

        public SqlServerStandIn(string database, int port, params string[] schemaFiles)
        {
            string project = Path.Combine(Root, "stubs", "SqlServer", "SqlServer.csproj");
            string dll = Path.Combine(Root, "stubs", "SqlServer", "bin", "SqlServer.dll");
            if (!File.Exists(dll))
                using (var build = Process.Start(new ProcessStartInfo("dotnet", "build \"" + project + "\" -v q") { UseShellExecute = false }))
                    build.WaitForExit();
            dataDir = Path.Combine(Path.GetTempPath(), "sqlserver-" + Guid.NewGuid().ToString("N"));
            // an entry starting "--" is the stand-in's own option, as given ("--schemas-under ROOT")
            string schemas = string.Concat(schemaFiles.Select(f => f.StartsWith("--") ? " " + f : " --schema \"" + Path.Combine(Root, f) + "\""));
            server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --port " + port + " --data \"" + dataDir + "\" --fresh --exit-with-stdin" + schemas)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
            });
            string line = server.StandardOutput.ReadLine();
            if (line == null || !line.Contains("listening"))
                throw new InvalidOperationException("SQL Server stand-in did not start: " + line);
            ConnectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=" + database + ";User ID=sa;Password=x;Connect Timeout=15";
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static string FindRoot()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Directory.Build.props")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            return root;
        }

        /// <summary>Runs one statement with @p0, @p1 ... bound to the values; returns the first column of the first row.</summary>
        public object Scalar(string sql, params object[] values)
        {
            using (var conn = new SqlConnection(ConnectionString))
            using (var cmd = conn.CreateCommand())
            {
                conn.Open();
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                return cmd.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            try { if (!server.HasExited) server.Kill(); server.WaitForExit(5000); } catch (InvalidOperationException) { }
            try { Directory.Delete(dataDir, true); } catch (IOException) { }
        }
    }
}
