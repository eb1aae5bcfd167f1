using System;
using System.Configuration;
using System.Threading;

namespace ALROREN.AC.Monitor
{
    /// <summary>
    /// Console start of the elevator monitor: DefaultBootstrapper builds the controllers and works (Init) and
    /// starts them (Run); with appSetting Welsanor.Port set, the partner elevator server answers on that UDP port.
    /// It runs until standard input ends or a line "quit" is read.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            using (var bootstrapper = new DefaultBootstrapper())
            {
                bootstrapper.Init();
                bootstrapper.Run();
                IWelsanorServerCommunicate welsanor = null;
                bool running = true;
                int welsanorPort;
                if (int.TryParse(ConfigurationManager.AppSettings["Welsanor.Port"], out welsanorPort))
                {
                    welsanor = new WelsanorServerCommunicate(welsanorPort);
                    new Thread(() =>
                    {
                        while (running)
                        {
                            try { welsanor.ReceiveAndProcess(); }
                            catch (Exception ex) { if (running) MELTERIA.Unity.Common.Logger.Error("Welsanor", ex); }
                        }
                    }) { IsBackground = true }.Start();
                }
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + "elevator monitor running");
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit") { }
                running = false;
                if (welsanor != null) welsanor.Dispose();
            }
            return 0;
        }
    }
}
