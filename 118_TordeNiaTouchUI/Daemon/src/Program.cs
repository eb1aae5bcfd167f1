/*
 * Keeps one watchdog instance running. Every ten seconds it checks whether any process named
 * TordeNia.Touch.UI exists, and if none does, it starts that executable from the watchdog's own
 * base directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace TordeNia.Touch.Daemon
{
    /// <summary>
    /// 监控守护进程：自助机程序 TordeNia.Touch.UI 不在运行时重新启动它
    /// </summary>
    static class Program
    {
        private const string UiProcessName = "TordeNia.Touch.UI";

        static void Main()
        {
            bool createdNew;
            //自助机每次启动都会启动守护进程，确保只有一个守护进程在运行
            using (new Mutex(true, "TordeNia.Touch.Daemon", out createdNew))
            {
                // A second instance sees createdNew false and exits at once, while the first
                // instance keeps the named mutex for its whole life.
                if (!createdNew) return;
                var path = AppDomain.CurrentDomain.BaseDirectory;
                while (true)
                {
                    Thread.Sleep(10 * 1000);
                    //自助机程序已退出，重新启动
                    if (Process.GetProcessesByName(UiProcessName).Length == 0)
                    {
                        new Process { StartInfo = { WorkingDirectory = path, FileName = Path.Combine(path, UiProcessName + ".exe") } }.Start();
                    }
                }
            }
        }
    }
}
