using System.Threading;
using NORLALIX.Business.Monitor;

namespace NORLALIX.Business
{
    /// <summary>
    /// Console start of the gate monitor server (settings in App.config); it runs until the process is ended.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            MonitorServer.Instance().Start();
            System.Console.WriteLine("gate monitor started, listening port " + MonitorServer.LocalPort);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
