// Stand-in for a park's order web service: mono OrderHanddle.exe [--port 8085] [--address 127.0.0.1].
using System;

namespace OrderHanddle
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string address = "127.0.0.1";
            int port = 8085;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--address") address = args[i + 1];
                else { Console.Error.WriteLine("usage: OrderHanddle [--port N] [--address A]"); return 2; }
            }
            using (var host = ParkOrderHanddle.Host(new ParkOrderHanddle(), address, port))
            {
                Console.WriteLine("listening http://" + address + ":" + port + "/OrderHanddle.asmx");
                string line;
                while ((line = Console.ReadLine()) != null && line != "quit") { }
                host.Close();
            }
            return 0;
        }
    }
}
