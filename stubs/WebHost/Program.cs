// Stand-in for the xsp4 web server: the command line of xsp4 (--port, --root, --address) serving a site folder.
using System;
using System.IO;

namespace WebHost
{
    /// <summary>
    /// mono WebHost.exe --root SITE [--port 8080] [--address 127.0.0.1]: serves SITE until standard input ends or a
    /// line "quit" is read. Prints "listening http://ADDRESS:PORT/" once the site's application domain is up.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string root = ".", address = "127.0.0.1";
            int port = 8080;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--root": root = args[i + 1]; break;
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--address": address = args[i + 1]; break;
                    default: Console.Error.WriteLine("usage: WebHost --root SITE [--port N] [--address A]"); return 2;
                }
            }
            root = Path.GetFullPath(root);
            CopyHost(root);
            using (var site = new SiteHost(root, address, port))
            {
                Console.WriteLine("listening " + site.BaseUrl);
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit") { }
            }
            return 0;
        }

        /// <summary>Puts this assembly in the application folder's bin/, where its application domain loads the host from.</summary>
        public static void CopyHost(string appDir)
        {
            string self = typeof(SiteHost).Assembly.Location;
            string copy = Path.Combine(appDir, "bin", Path.GetFileName(self));
            Directory.CreateDirectory(Path.Combine(appDir, "bin"));
            if (!File.Exists(copy) || File.GetLastWriteTimeUtc(copy) < File.GetLastWriteTimeUtc(self))
                File.Copy(self, copy, true);
        }
    }
}
