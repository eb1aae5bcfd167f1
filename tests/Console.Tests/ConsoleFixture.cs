using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Internal;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tests.Shared;
using tordenia.os.Util;
using tordenia.WSConsole;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Console.Tests
{
    /// <summary>
    /// Starts the services the console lists in its App.config (this project's config is the console's) the
    /// way the console does, without showing its window: a WSConsoler over a ServiceListView, started with StartService.
    /// The database is a SQL Server stand-in with the service libraries' schemas (and those of the tables they share), laid over the config's
    /// connection string; WinForms on Mono needs an X display, so a private Xvfb is started when none is set.
    /// </summary>
    public class ConsoleFixture : IDisposable
    {
        readonly SqlServerStandIn db;
        public SqlServerStandIn Db { get { return db; } }
        readonly Process xvfb;
        public ServiceListView Services { get; }
        public WSConsoler Consoler { get; }

        public ConsoleFixture()
        {
            db = new SqlServerStandIn("Park", "005_tordeniaosPark/db", "006_tordeniaosPub/db", "046_tordeniaosGate/db", "101_tordeniaosAcss/db", "015_MELTERIADAL/db", "079_TordeNiaCardSystemRoleDAL/db", "085_ALRORENPub/db", "076_tordeniaosCATone/db");
            // no connection joins an ambient transaction (Mono can leave one on the test thread, and the stand-in has no DTC)
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");

            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                xvfb = StartXvfb();

            // Mono's WCF keeps a pool thread waiting for each hosted service, and Mono adds pool threads
            // slowly; a short burst of work lets the pool grow to the minimum set here first.
            int workers, ports;
            ThreadPool.GetMinThreads(out workers, out ports);
            ThreadPool.SetMinThreads(Math.Max(workers, 512), ports);
            var until = DateTime.Now.AddSeconds(1);
            while (DateTime.Now < until) Parallel.For(0, 64, i => Thread.SpinWait(100));

            // the console's own assembly, where Web API looks for the controllers of httpServiceModel, is loaded
            // as it is when the console runs
            Assembly.Load("tordenia.WSConsole");

            Services = new ServiceListView();
            Consoler = new WSConsoler(AppType.Console, Services);
            Consoler.StartService();
        }

        static Process StartXvfb()
        {
            for (int n = 170; n < 270; n++)
            {
                if (File.Exists("/tmp/.X" + n + "-lock") || File.Exists("/tmp/.X11-unix/X" + n)) continue;
                var p = Process.Start(new ProcessStartInfo("Xvfb", ":" + n + " -nolisten tcp -screen 0 1024x768x24") { UseShellExecute = false, RedirectStandardError = true });
                for (int i = 0; i < 50 && !File.Exists("/tmp/.X11-unix/X" + n) && !p.HasExited; i++) Thread.Sleep(100);
                if (p.HasExited) continue;
                Environment.SetEnvironmentVariable("DISPLAY", ":" + n);
                return p;
            }
            throw new InvalidOperationException("no free X display for Xvfb");
        }

        /// <summary>The row the console shows for a service: name, status and address columns.</summary>
        public ListViewItem Row(string serviceName)
        {
            foreach (ListViewItem item in Services.Items)
                if (item.Name == serviceName) return item;
            return null;
        }

        /// <summary>A WCF client for the contract at the address the console shows for the service.</summary>
        public ChannelFactory<T> Client<T>(string serviceName)
        {
            return new ChannelFactory<T>(new BasicHttpBinding { MaxReceivedMessageSize = 1 << 24 }, new EndpointAddress(Row(serviceName).SubItems[2].Text));
        }

        public void Dispose()
        {
            Consoler.StopService();
            db.Dispose();
            if (xvfb != null && !xvfb.HasExited) { xvfb.Kill(); xvfb.WaitForExit(5000); }
        }
    }

    [CollectionDefinition("Console")]
    public class ConsoleCollection : ICollectionFixture<ConsoleFixture> { }
}
