using System;

namespace ALROREN.Monitor
{
    /// <summary>
    /// Console start of the monitor server: DefaultBootstrapper loads its cache and controllers, Init registers
    /// the works, Run starts them; it runs until standard input ends or a line "quit" is read.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var bootstrapper = new DefaultBootstrapper();
            bootstrapper.Init();
            bootstrapper.Run();
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + "monitor server running, local port " + bootstrapper.LocalPort);
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit") { }
            return 0;
        }
    }
}
