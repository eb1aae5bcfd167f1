using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using tordenia.os.Util;
using Xunit;

namespace Util.Tests
{
    /// <summary>Starts stubs/SqlServer (the SQL Server stand-in) on a free 127.0.0.1 port with an empty database.</summary>
    public sealed class SqlServerStandIn : IDisposable
    {
        private readonly Process _server;
        private readonly string _dataDir;
        public string ConnectionString { get; private set; }

        public SqlServerStandIn()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Directory.Build.props")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string dll = Path.Combine(root, "stubs", "SqlServer", "bin", "SqlServer.dll");
            if (!File.Exists(dll))
                using (Process build = Process.Start(new ProcessStartInfo("dotnet", "build \"" + Path.Combine(root, "stubs", "SqlServer", "SqlServer.csproj") + "\" -v q") { UseShellExecute = false }))
                    build.WaitForExit();

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _dataDir = Path.Combine(Path.GetTempPath(), "util-tests-sql-" + Guid.NewGuid().ToString("N"));
            _server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --port " + port + " --data \"" + _dataDir + "\" --fresh --exit-with-stdin")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
            });
            string line = _server.StandardOutput.ReadLine();
            if (line == null || !line.Contains("listening"))
                throw new InvalidOperationException("SQL Server stand-in did not start: " + line);
            ConnectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=Park;User ID=sa;Password=x;Connect Timeout=15";
        }

        public void Dispose()
        {
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            try { if (!_server.HasExited) _server.Kill(); _server.WaitForExit(5000); } catch (InvalidOperationException) { }
            try { Directory.Delete(_dataDir, true); } catch (IOException) { }
        }
    }

    public class DBAccessorTests : IClassFixture<SqlServerStandIn>
    {
        private readonly SqlServerStandIn _db;

        public DBAccessorTests(SqlServerStandIn db) { _db = db; }

        private class NameProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row) { return (string)row["Name"]; }
        }

        [Fact]
        public void Inserts_return_their_identity_and_a_page_comes_back_with_the_total()
        {
            using (DBAccessor db = new DBAccessorSqlServer(_db.ConnectionString))
            {
                db.Open();
                db.ExecuteNonQuery("CREATE TABLE Park_Sample (AutoID INT IDENTITY(1,1) PRIMARY KEY, Name NVARCHAR(50), Kind INT)");
                long first = 0, last = 0;
                for (int i = 1; i <= 5; i++)
                {
                    db.Open();
                    db.AddCondition("@Name", "车" + i);
                    db.AddCondition("@Kind", i % 2);
                    last = db.ExecuteIdentity("INSERT INTO Park_Sample (Name, Kind) VALUES (@Name, @Kind)");
                    if (i == 1) first = last;
                }
                Assert.Equal(first + 4, last);

                // the DAOs' paging form: a RowNum column, conditions shared by the count and the page
                db.Open();
                db.AddCondition("@Kind", 1);
                DBQueryResult<string> page = db.QueryWithFormat<string>(
                    "SELECT COUNT(1) FROM Park_Sample WHERE Kind = @Kind",
                    "SELECT (ROW_NUMBER() OVER(ORDER BY AutoID)) AS RowNum, Name FROM Park_Sample WHERE Kind = @Kind",
                    new NameProcessor(), new DBQueryFormat { RowIndex = 1, MaxRowCount = 1 });

                Assert.Equal(3, page.Total);
                Assert.Equal(1, page.RowIndex);
                Assert.Equal(new[] { "车3" }, page.List.ToArray());
            }
        }
    }
}
