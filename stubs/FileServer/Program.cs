// Stand-in for the car-picture file server: mono FileServer.exe [--folder DIR] [--port 8086] [--files-port 8087] [--address 127.0.0.1].
using System;

namespace FileServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string address = "127.0.0.1", folder = "pictures";
            int port = 8086, filesPort = 8087;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--files-port": filesPort = int.Parse(args[i + 1]); break;
                    case "--address": address = args[i + 1]; break;
                    case "--folder": folder = args[i + 1]; break;
                    default: Console.Error.WriteLine("usage: FileServer [--folder DIR] [--port N] [--files-port N] [--address A]"); return 2;
                }
            }
            using (var store = new PictureStore(folder, "http://" + address + ":" + filesPort + "/img/"))
            {
                store.Serve();
                var host = FileServices.Host(store, "http://" + address + ":" + port + "/FileServices");
                Console.WriteLine("listening http://" + address + ":" + port + "/FileServices, pictures at " + store.UrlBase);
                string line;
                while ((line = Console.ReadLine()) != null && line != "quit") { }
                host.Close();
            }
            return 0;
        }
    }
}
