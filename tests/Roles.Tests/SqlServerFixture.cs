using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using Xunit;

namespace Roles.Tests
{
    /// <summary>
    /// Starts stubs/SqlServer (the SQL Server stand-in) on the port App.config's DBConnection names, with the paging
    /// procedure of 060 and the role schema of 079/db; the DAL, DbContext and the report provider all read DBConnection.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        readonly Process server;
        readonly string dataDir;
        public string ConnectionString { get; } = ConfigurationManager.AppSettings["DBConnection"];

        public SqlServerFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Directory.Build.props")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string project = Path.Combine(root, "stubs", "SqlServer", "SqlServer.csproj");
            string dll = Path.Combine(root, "stubs", "SqlServer", "bin", "SqlServer.dll");
            if (!File.Exists(dll))
                using (var build = Process.Start(new ProcessStartInfo("dotnet", "build \"" + project + "\" -v q") { UseShellExecute = false }))
                    build.WaitForExit();

            int port = int.Parse(new System.Data.SqlClient.SqlConnectionStringBuilder(ConnectionString).DataSource.Split(',')[1]);
            dataDir = Path.Combine(Path.GetTempPath(), "sqlserver-roles-" + Guid.NewGuid().ToString("N"));
            string args = "\"" + dll + "\" --port " + port + " --data \"" + dataDir + "\" --fresh --exit-with-stdin"
                + " --schema \"" + Path.Combine(root, "060_TordeNiaCardSystemFunction", "db", "Pageation.sql") + "\""
                + " --schema \"" + Path.Combine(root, "079_TordeNiaCardSystemRoleDAL", "db") + "\"";
            server = Process.Start(new ProcessStartInfo("dotnet", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true });
            string line = server.StandardOutput.ReadLine();
            if (line == null || !line.Contains("listening"))
                throw new InvalidOperationException("SQL Server stand-in did not start: " + line);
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
