using System.Reflection;
using NORLALIX.Business.Monitor;

namespace NORLALIX.Business
{
    /// <summary>
    /// Console start of the gate monitor server (settings in App.config); it runs until standard input ends or a line
    /// "quit" is read.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            // Outside a web host Mono's HttpRuntime (used by the data cache) swaps in the web configuration
            // system, which finds no settings here; keep the program's own config file in force.
            var configSystem = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object own = configSystem == null ? null : configSystem.GetValue(null);
            System.Web.HttpRuntime.Cache.Get("");
            if (configSystem != null) configSystem.SetValue(null, own);

            MonitorServer.Instance().Start();
            System.Console.WriteLine("gate monitor started, card-server link " + System.Configuration.ConfigurationManager.AppSettings["ServerIP"] + ":"
                + System.Configuration.ConfigurationManager.AppSettings["ServerPort"] + ", address " + MonitorServer.LocalPort);
            string line;
            while ((line = System.Console.ReadLine()) != null && line.Trim() != "quit") { }
            MonitorServer.Instance().Close();
        }
    }
}
