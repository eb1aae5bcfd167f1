/*
 * Sets the Windows clock from separate date and time parts through the Win32 SetLocalTime call,
 * logging any exception and returning whether the call succeeded.
 */
using System;
using System.Runtime.InteropServices;
using TordeNia.Touch.UI.ViewModels;
using TordeNia.Touch.Services;
using TordeNia.Common.Log;
namespace TordeNia.Touch.UI.ViewModels
{
    public class SyncSystemTime
    {
        private static ILog log = new ServiceFactory().CreateLog();
        //SetLocalTime方法封装 
        [DllImport(@"Kernel32.dll")]
        public static extern bool SetLocalTime(ref SystemTime sysTime);

        /// <summary>
        /// 设置系统时间
        /// </summary>
        public static bool SetLocalTimeByStr(UInt16 ayear, UInt16 amonth, UInt16 aday, UInt16 ahour, UInt16 aminute, UInt16 asecond)
        {
            // Stays false when the call fails or throws.
            var flag = false;
            var sysTime = new SystemTime();
            sysTime.wYear = Convert.ToUInt16(ayear);
            sysTime.wMonth = amonth;
            sysTime.wDay = aday;
            sysTime.wHour = ahour;
            sysTime.wMinute = aminute;
            sysTime.wSecond = asecond;
            try
            {
                // SetLocalTime takes the value as local time and returns false instead of throwing
                // when it refuses the change; the catch covers failures to load or call the
                // function.
                flag = SetLocalTime(ref sysTime);
            }
            catch (Exception ex)
            {
                Log(ex.Message);
            }
            return flag;
        }

        static void Log(string arg)
        {
            string content = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(content);
        }
    }
}
