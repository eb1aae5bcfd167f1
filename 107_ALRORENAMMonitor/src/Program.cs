using System;
using System.Configuration;
using System.Linq;
using System.Threading;
using TordeNia.CardSystem.Server.Communicate;
using ALROREN.AM.Monitor.Acss;
using ALROREN.AM.Monitor.Configuration;
using ALROREN.AM.Monitor.Network;

namespace ALROREN.AM.Monitor
{
    /// <summary>
    /// Console start of the access monitor: the card-server communicator and the device TCP service both hand
    /// their packages to the Controller's handler chain built from the "monitor" section.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Settings are read before anything logs: on Mono the first HttpRuntime use empties appSettings.
            MonitorSection section = ConfigurationManager.GetSection("monitor") as MonitorSection;
            int port = int.Parse(ConfigurationManager.AppSettings["Monitor.Port"] ?? "4661");
            string serverIP = ConfigurationManager.AppSettings["ServerIP"];
            ushort serverPort = ushort.Parse(ConfigurationManager.AppSettings["ServerPort"] ?? "4660");
            ushort localPort = ushort.Parse(ConfigurationManager.AppSettings["LocalPort"] ?? "0");
            int serverType = CommunicateFactory.ServerType;
            int doors = DoorManager.Instance.Devices.Count();

            LogAction log = m => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + m);
            ICommunicate comm = CommunicateFactory.Create(serverIP, serverPort, localPort);
            using (var controller = new Controller(comm, log))
            {
                comm.Received += (s, e) =>
                {
                    if (e.Packages == null) return;
                    foreach (var p in e.Packages) controller.ProcessActive(p);
                };
                comm.Open();

                var tcp = new TcpService();
                tcp.PackageRecieved += (s, e) => controller.ProcessActive(e.Package);
                new Thread(() => tcp.Start(port)) { IsBackground = true }.Start();
                // the listener binds on that thread: say "listening" only once the port is bound
                while (!System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(ep => ep.Port == port))
                    Thread.Sleep(50);
                if (section.X2082.Enabled)
                    new Thread(controller.X2082Work) { IsBackground = true }.Start();

                log(string.Format("access monitor listening on port {0}, {1} doors", port, doors));
                // Runs until standard input ends (Ctrl+D) or a line "quit" is read.
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit") { }
                tcp.Stop();
            }
            comm.Dispose();
            return 0;
        }
    }
}
