/*
 * Static logging front end. Each level method funnels into WriteLog, which filters by the LogLevel
 * app setting, joins the message with any exception's message and stack trace, and hands a
 * timestamped LogMsg to a FileLog. The FileLog is created on first use in a log folder under the
 * web application root, or under the AppDomain base directory outside a web host.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Configuration;

namespace TordeNia.Common.Log
{
    public class Logger
    {
        private static ILog _log;
        private static ILog Log
        {
            get
            {
                if (_log == null)
                {
                    string path = null;
                    try
                    {
                        // Outside a web host this may be unavailable; either an exception or an
                        // empty result falls back to the AppDomain base directory.
                        path = System.Web.HttpRuntime.AppDomainAppPath;
                    }
                    catch (Exception)
                    {
                    }
                    if (string.IsNullOrEmpty(path))
                    {
                        path = AppDomain.CurrentDomain.BaseDirectory;
                    }
                    path = Path.Combine(path, "log");
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                    _log = new FileLog(path);
                }
                return _log;
            }
        }

        public static string LogLevel
        {
            get
            {
                // A missing or empty setting gives "info", which drops DEBUG messages.
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["LogLevel"]))
                {
                    return ConfigurationManager.AppSettings["LogLevel"];
                }
                return "info";
            }
        }
        public static void Debug(string msg)
        {
             WriteLog(msg, null, LogType.DEBUG);
        }
        public static void Info(string msg)
        {
            WriteLog(msg, null, LogType.INFO);
        }
        public static void Warn(string msg)
        {
            WriteLog(msg, null, LogType.WARN);
        }
        public static void Warn(string msg,Exception ex)
        {
            WriteLog(msg, ex, LogType.WARN);
        }
        public static void Error(string msg)
        {
            WriteLog(msg, null, LogType.ERROR);
        }
        public static void Error(Exception ex)
        {
            WriteLog(null, ex, LogType.ERROR);
        }

        public static void Error(string msg,Exception ex)
        {
            WriteLog(msg,ex, LogType.ERROR);
        }

        private static void WriteLog(string msg, Exception ex, LogType logType)
        {
            // Comparison uses LogType's underlying values, and the setting is compared
            // case-insensitively. With "warn", messages below WARN are dropped; a value other than
            // info, warn or error lets every message through.
            if (LogLevel.ToLower()=="info" && logType < LogType.INFO)
                return;
            if (LogLevel.ToLower() == "warn" && logType < LogType.WARN)
                return;
            if (LogLevel.ToLower() == "error" && logType < LogType.ERROR)
                return;
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(msg))
            {
                sb.Append(msg);
            }
            if (ex != null)
            {
                if (sb.Length > 0)
                {
                    sb.Append("\r\n");
                }
                // Only the outer exception's message and stack trace are added, not those of inner
                // exceptions. With both msg and ex, the text is msg, a line break, then the
                // exception.
                sb.AppendFormat("{0}\r\n{1}", ex.Message, ex.StackTrace);
            }
            // The current managed thread id is stored in the message, and FileLog uses it to
            // choose the formatted layout with time, thread and level.
            Log.Write(new LogMsg(DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId, logType, sb.ToString()));
        }
    }
}
