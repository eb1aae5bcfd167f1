using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Tests.Shared
{
    /// <summary>
    /// Serves a site folder on a free 127.0.0.1 port with stubs/WebHost (the xsp4 stand-in), run by Mono.
    /// Linked into each test project that requests a web site.
    /// </summary>
    public sealed class WebSite : IDisposable
    {
        readonly Process host;
        public string BaseUrl { get; }
        /// <summary>The linked copy this site serves, when made by <see cref="LinkedCopy"/>; deleted on Dispose.</summary>
        public string Root { get; private set; }

        /// <summary>
        /// Serves a copy of siteDir made of links (so what the site writes stays out of the tree): the given entries and
        /// the assemblies of bin/; with connectionTo, Web.config is written with connectionFrom replaced by it.
        /// </summary>
        public static WebSite LinkedCopy(string siteDir, string[] entries, string connectionFrom = null, string connectionTo = null)
        {
            string root = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            // a file entry is copied: Mono serves a static file behind a link cut to the link's own length
            foreach (var entry in entries)
                if (File.Exists(Path.Combine(siteDir, entry))) File.Copy(Path.Combine(siteDir, entry), Path.Combine(root, entry));
                else Link(Path.Combine(siteDir, entry), Path.Combine(root, entry));
            foreach (var dll in Directory.GetFiles(Path.Combine(siteDir, "bin")))
                Link(dll, Path.Combine(root, "bin", Path.GetFileName(dll)));
            if (connectionTo != null)
                File.WriteAllText(Path.Combine(root, "Web.config"), File.ReadAllText(Path.Combine(siteDir, "Web.config")).Replace(connectionFrom, connectionTo));
            try { return new WebSite(root) { Root = root }; }
            catch { try { Directory.Delete(root, true); } catch (IOException) { } throw; }
        }

        static void Link(string target, string link)
        {
            using (var ln = Process.Start(new ProcessStartInfo("ln", "-s \"" + target + "\" \"" + link + "\"") { UseShellExecute = false }))
                ln.WaitForExit();
        }

        public WebSite(string siteDir)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Directory.Build.props")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string exe = Path.Combine(root, "stubs", "WebHost", "bin", "WebHost.exe");
            if (!File.Exists(exe))
                using (var build = Process.Start(new ProcessStartInfo("dotnet", "build \"" + Path.Combine(root, "stubs", "WebHost", "WebHost.csproj") + "\" -v q") { UseShellExecute = false }))
                    build.WaitForExit();
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            host = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --root \"" + siteDir + "\" --port " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
            });
            string line = host.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("listening"))
                throw new InvalidOperationException("web host did not start: " + line);
            BaseUrl = line.Substring("listening ".Length).Trim();
        }

        public void Dispose()
        {
            try { host.StandardInput.Close(); if (!host.WaitForExit(5000)) host.Kill(); } catch (InvalidOperationException) { }
            if (Root != null)
                try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
