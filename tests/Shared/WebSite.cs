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
        }
    }
}
