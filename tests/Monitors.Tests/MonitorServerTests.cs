using System;
using System.Diagnostics;
using System.IO;
using Tests.Shared;
using Xunit;

namespace Monitors.Tests
{
    public class MonitorServerTests
    {
        [Fact]
        public void MonitorServerBuildsItsDoorsAndRunsItsWorks()
        {
            using (var sql = new SqlServerStandIn("AlrorenMonitor",
                "060_TordeNiaCardSystemFunction/db/Pageation.sql", "015_MELTERIADAL/db/MELTERIA.sql", "004_ALRORENAMDAL/db/ALROREN_AM.sql",
                "112_ALRORENMonitor/db", "107_ALRORENAMMonitor/db"))
            {
                sql.Scalar("INSERT INTO Acss_AreaParams (AreaNo,AreaName) VALUES (@p0,@p1)", "A1", "Lobby");
                sql.Scalar("INSERT INTO Acss_Controller (ControllerNo,NodeNo,Address,AreaNo,Channel,MagnetTime) VALUES (@p0,NULL,@p1,@p2,@p3,@p4)", "C01", 5, "A1", "", 6);
                sql.Scalar("INSERT INTO Pub_UptownStruct (PID,FullName) VALUES (@p0,@p1)", 0, "Tower");
                sql.Scalar("INSERT INTO Acss_DoorSet (ControllerNo,DoorNo,RoomID,IOFlag,HasMagnet) VALUES (@p0,@p1,@p2,@p3,@p4)", "C01", 1, 1, 1, 0);

                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALROREN.Monitor.exe");
                string config = File.ReadAllText(Path.Combine(SqlServerStandIn.Root, "112_ALRORENMonitor", "App.config"))
                    .Replace("Data Source=127.0.0.1,14330;Initial Catalog=AlrorenMonitor;User ID=sa;Password=x", sql.ConnectionString);
                File.WriteAllText(exe + ".config", config);

                var monitor = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    WorkingDirectory = Path.GetDirectoryName(exe),
                });
                try
                {
                    string line;
                    while ((line = monitor.StandardOutput.ReadLine()) != null && !line.Contains("running")) { }
                    if (line == null) throw new InvalidOperationException("monitor server did not start: " + monitor.StandardError.ReadToEnd());

                    // the doors it watches start from a reset state row each (the card-system link is the ATLComLib
                    // device stand-in, which never connects)
                    Assert.Equal(0L, Convert.ToInt64(sql.Scalar("SELECT OpenMode FROM Acss_DoorStatus WHERE ControllerNo=@p0 AND DoorNo=@p1", "C01", 1)));
                    Assert.False(monitor.HasExited);
                }
                finally
                {
                    try { monitor.StandardInput.Close(); if (!monitor.WaitForExit(3000)) monitor.Kill(); } catch (InvalidOperationException) { }
                }
            }
        }
    }
}
