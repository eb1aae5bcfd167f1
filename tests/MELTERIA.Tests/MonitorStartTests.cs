/*
 * Starts the monitor program as a separate mono process from a temporary copy of its build output,
 * after putting one face camera and one thermometer into the database. The copy's config gets the
 * test's connection string in place of the shipped one. The test then checks the first output line
 * and polls the log folder until both start messages appear. Writing a line to standard input must
 * make the process exit with code 0 within ten seconds, and the copy is deleted afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using TordeNia.CardSystem.Function;
using Tests.Shared;
using Xunit;

namespace MELTERIA.Tests
{
    /// <summary>
    /// The console start of 025 MELTERIA.Monitor (README: `mono MELTERIA.Monitor.exe`), run as its own process from a copy of
    /// its build output with its settings pointed at the SQL Server stand-in: with a face camera and a thermometer on record
    /// the video and temperature servers start, and Enter stops the program.
    /// </summary>
    [Collection("SqlServer")]
    public class MonitorStartTests
    {
        public MonitorStartTests(SqlServerFixture fixture) { }

        [Fact]
        public void ConsoleStart_StartsTheVideoAndTemperatureServers_AndEnterStopsIt()
        {
            DbHelperMSSQL.ExecuteSql("insert into Pub_VideoCtrl(ControllerNo,FullName,Vendor,Address,PortNo,ModuleType) values('V01','gate cam','HK','127.0.0.1',8000,'177')");
            DbHelperMSSQL.ExecuteSql("insert into Pub_TemperatureCtrl(ControllerNo,FullName,Vendor,Address,PortNo,ModuleType) values('T01','hall thermometer','1','127.0.0.1',8000,1)");

            string source = Path.Combine(SqlServerStandIn.Root, "025_MELTERIAMonitor", "bin", "Debug");
            string dir = Path.Combine(Path.GetTempPath(), "melteria-monitor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (var f in Directory.GetFiles(source)) File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            string config = Path.Combine(dir, "MELTERIA.Monitor.exe.config");
            // Replace only takes effect if the copied config holds exactly this text; otherwise
            // the process keeps its own connection settings.
            File.WriteAllText(config, File.ReadAllText(config).Replace("Data Source=127.0.0.1,14330;Initial Catalog=Melteria;User ID=sa;Password=x", DbHelperMSSQL.connectionString));
            try
            {
                var psi = new ProcessStartInfo("mono", "MELTERIA.Monitor.exe")
                {
                    WorkingDirectory = dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true,
                };
                // MONO_IOMAP=all makes mono ignore case and slash differences in file paths.
                psi.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (var p = Process.Start(psi))
                {
                    Assert.Equal("MELTERIA.Monitor running; press Enter to stop.", p.StandardOutput.ReadLine());
                    string log = "";
                    // ": " before the words: "不启动测温仪监控服务。" (no thermometer found) ends with them as well
                    for (int i = 0; i < 100 && !(log.Contains(": 启动人脸识别梯控设备监控服务。") && log.Contains(": 启动测温仪监控服务。")); i++)
                    {
                        Thread.Sleep(100);
                        log = string.Concat(Directory.Exists(Path.Combine(dir, "log"))
                            ? Directory.GetFiles(Path.Combine(dir, "log"), "*", SearchOption.AllDirectories).Select(ReadShared) : new string[0]);
                    }
                    Assert.Contains(": 启动人脸识别梯控设备监控服务。", log);
                    Assert.Contains(": 启动测温仪监控服务。", log);
                    p.StandardInput.WriteLine();
                    Assert.True(p.WaitForExit(10000));
                    Assert.Equal(0, p.ExitCode);
                }
            }
            finally
            {
                // Deletion can throw IOException while files are still held open; the leftover
                // temp folder is then left in place.
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        /// <summary>
        /// Opens the file with ReadWrite and Delete sharing, so a log the running program still
        /// holds open for writing can be read.
        /// </summary>
        static string ReadShared(string path)
        {
            using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var r = new StreamReader(s)) return r.ReadToEnd();
        }
    }
}
