/*
 * Starts the UI executable and returns the new process's working-set size in bytes while the
 * counter field is null; otherwise it returns zero without starting anything.
 */
using System.Diagnostics;

namespace TordeNia.Touch
{
    /// <summary>
    /// 统计数据统计
    /// </summary>
    public class MemoryHelper
    {
        public static long getPrivateMemory()
        {
            long privateMemorySize64=0;
            if (performanceCounter == null)
            {
                Process p = null;
                p = Process.Start("TordeNia.Touch.UI.exe");
                privateMemorySize64 = p.WorkingSet64;
            }
            return privateMemorySize64;
        }

        private static PerformanceCounter performanceCounter = null;
    }
}
