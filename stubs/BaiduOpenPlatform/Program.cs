// Stand-in for Baidu's open platform and the Java proxy that encrypts for it:
// mono BaiduOpenPlatform.exe [--port 18650] [--proxy-port 9300] [--address 127.0.0.1] [--app KEY:SECRET]... [--partner ID:KEY]...
using System;

namespace BaiduOpenPlatform
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string address = "127.0.0.1";
            int port = 18650, proxyPort = 9300;
            var apps = new System.Collections.Generic.List<string[]>();
            var partners = new System.Collections.Generic.List<string[]>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--proxy-port") proxyPort = int.Parse(args[i + 1]);
                else if (args[i] == "--address") address = args[i + 1];
                else if (args[i] == "--app" && args[i + 1].Contains(":")) apps.Add(args[i + 1].Split(new[] { ':' }, 2));
                else if (args[i] == "--partner" && args[i + 1].Contains(":")) partners.Add(args[i + 1].Split(new[] { ':' }, 2));
                else
                {
                    Console.Error.WriteLine("usage: BaiduOpenPlatform [--port N] [--proxy-port N] [--address A] [--app KEY:SECRET]... [--partner ID:KEY]...");
                    return 2;
                }
            }
            using (var platform = OpenPlatform.Start(address, port, proxyPort))
            {
                foreach (var app in apps) platform.Apps[app[0]] = app[1];
                foreach (var partner in partners) platform.Partners[partner[0]] = partner[1];
                Console.WriteLine("listening " + platform.BaseUrl + " java proxy " + address + ":" + proxyPort);
                string line;
                while ((line = Console.ReadLine()) != null && line != "quit") { }
            }
            return 0;
        }
    }
}
