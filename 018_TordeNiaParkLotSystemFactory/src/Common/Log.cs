// TordeNia.ParkLotSystem.Common.Log: the ParkLot parts' logger (Debug/Info/Warn/Error, LogLevel setting), written with 083's file log
// (TordeNia.Common.Log.FileLog, LogMsg, LogType) into the program's log folder. Not handed on to 083's Logger: that one asks
// HttpRuntime for the folder, and on Mono touching HttpRuntime outside a web site swaps in the web configuration, after which the
// program's appSettings read as empty.
using System;
using System.Configuration;
using System.IO;
using System.Text;
using TordeNia.Common.Log;

namespace TordeNia.ParkLotSystem.Common
{
    public class Log
    {
        static FileLog _log;

        static FileLog File
        {
            get
            {
                if (_log == null)
                {
                    string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                    Directory.CreateDirectory(path);
                    _log = new FileLog(path);
                }
                return _log;
            }
        }

        /// <summary>appSetting LogLevel (debug, info, warn, error); missing means info.</summary>
        public static string LogLevel
        {
            get
            {
                string level = ConfigurationManager.AppSettings["LogLevel"];
                return string.IsNullOrEmpty(level) ? "info" : level;
            }
        }

        public static void Debug(string msg) { Write(msg, null, LogType.DEBUG); }
        public static void Info(string msg) { Write(msg, null, LogType.INFO); }
        public static void Warn(string msg) { Write(msg, null, LogType.WARN); }
        public static void Warn(string msg, Exception ex) { Write(msg, ex, LogType.WARN); }
        public static void Error(string msg) { Write(msg, null, LogType.ERROR); }
        public static void Error(Exception ex) { Write(null, ex, LogType.ERROR); }
        public static void Error(string msg, Exception ex) { Write(msg, ex, LogType.ERROR); }

        static void Write(string msg, Exception ex, LogType logType)
        {
            string level = LogLevel.ToLower();
            if ((level == "info" && logType < LogType.INFO) || (level == "warn" && logType < LogType.WARN) || (level == "error" && logType < LogType.ERROR))
                return;
            var sb = new StringBuilder(msg ?? "");
            if (ex != null)
            {
                if (sb.Length > 0) sb.Append("\r\n");
                sb.AppendFormat("{0}\r\n{1}", ex.Message, ex.StackTrace);
            }
            File.Write(new LogMsg(DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId, logType, sb.ToString()));
        }
    }
}
