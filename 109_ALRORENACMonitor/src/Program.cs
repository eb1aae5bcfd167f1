using System;

namespace ALROREN.AC.Monitor
{
    /// <summary>
    /// Console start of the elevator monitor: DefaultBootstrapper builds the controllers and works (Init) and
    /// starts them (Run); it runs until standard input ends or a line "quit" is read.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            using (var bootstrapper = new DefaultBootstrapper())
            {
                bootstrapper.Init();
                bootstrapper.Run();
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + "elevator monitor running");
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit") { }
            }
            return 0;
        }
    }
}
