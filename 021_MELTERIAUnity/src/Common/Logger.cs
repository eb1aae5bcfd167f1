/*
 * Writes leveled log entries to a "log" folder under the web application root, or under the
 * process base directory outside a web host. Every public Debug, Info, Warn and Error overload
 * funnels into WriteLog. WriteLog filters by the LogLevel app setting, prefixes the calling type
 * and method found by walking the stack, appends the message and any exception text, and hands a
 * LogMsg to a FileLog created on first use.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using TordeNia.Common.Log;
using System.Configuration;

namespace MELTERIA.Unity.Common
{
    /// <summary>
    /// 日志
    /// </summary>
    public class Logger
    {
        #region 日志使用 1.
        private static ILog _log;

        private static ILog Log
        {
            get
            {
                // The FileLog is built on the first write and reused afterwards, and its folder is
                // created if it is absent.
                if (_log == null)
                {
                    string path = null;
                    try
                    {
                        path = HttpRuntime.AppDomainAppPath;
                    }
                    catch (Exception)
                    {
                    }

                    if (string.IsNullOrEmpty(path))
                    {
                        path = AppDomain.CurrentDomain.BaseDirectory;
                    }

                    path = Path.Combine(path, "log");

                    if (!Directory.Exists(path)) Directory.CreateDirectory(path);

                    _log = new FileLog(path);
                }
                return _log;
            }
        }
        #endregion
        #region 日志使用 2.
        private static object _lockStack = new object();
        private static string LogLevel
        {
            get
            {
                // The setting is read on every log call. When it is absent or empty, "info"
                // applies, so Debug messages are dropped by default.
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["LogLevel"]))
                    return ConfigurationManager.AppSettings["LogLevel"];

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

        /// <summary>
        /// skipFrames is counted from WriteLog's own frame, so 2 names the caller of this method
        /// and 3 the method above that caller.
        /// </summary>
        public static void Info(string msg, int skipFrames)
        {
            WriteLog(msg, null, LogType.INFO, skipFrames);
        }

        public static void Warn(string msg)
        {
            WriteLog(msg, null, LogType.WARN);
        }

        public static void Warn(string msg, Exception ex)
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

        public static void Error(Exception ex, int skipFrames)
        {
            WriteLog(null, ex, LogType.ERROR, skipFrames);
        }

        public static void Error(string msg, Exception ex)
        {
            WriteLog(msg, ex, LogType.ERROR);
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="msg">日志内容</param>
        /// <param name="skipFrames">跳过几次堆栈信息，默认为2，表示把此方法的调用语句（所在文件、行号列号、方法名）打印出来</param>
        /// <param name="ex">异常对象</param>
        /// <param name="logType">异常类型，debug（调试）,info（运行信息）,warn（警告）,error（出错）</param>
        private static void WriteLog(string msg, Exception ex, LogType logType, int skipFrames = 2)
        {
            // Types ranked below the configured level in LogType's order are skipped; for example,
            // level "warn" drops Debug and Info. Any other configured value, such as "debug", lets
            // everything through, and the comparison ignores case.
            if ((LogLevel.ToLower() == "info" && logType < LogType.INFO) || (LogLevel.ToLower() == "warn" && logType < LogType.WARN) || (LogLevel.ToLower() == "error" && logType < LogType.ERROR))
            {
                return;
            }

            var sb = new StringBuilder();
            try
            {
                var sTrace = new StackTrace();
                var frames = sTrace.GetFrames();
                // Frame 0 is WriteLog and frame 1 is the public overload, so the default of 2 is
                // the code that called Logger.
                var method = frames[skipFrames].GetMethod();
                if (method.DeclaringType != null && frames[skipFrames].GetILOffset() != -1)
                {
                    sb.Append(string.Format("{0}.{1}: ", method.DeclaringType.FullName, method.Name));
                }
                else
                {
                    // If the chosen frame has no declaring type or no IL offset, the first later
                    // frame with a known IL offset is used instead.
                    for (int i = skipFrames + 1; i < frames.Length; i++)
                    {
                        if (frames[i].GetILOffset() == -1) continue;

                        method = frames[i].GetMethod();
                        sb.Append(
                            string.Format("{0}.{1}: ", method.DeclaringType == null ? null : method.DeclaringType.FullName, method.Name));
                        break;
                    }
                }
            }
            catch
            {
            }

            // A failure in the stack walk above, such as a skipFrames beyond the last frame, only
            // drops the prefix; the entry is still written.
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
                // Exception text goes on new lines after the prefix and message, with Message
                // first and then StackTrace.
                sb.AppendFormat("{0}\r\n{1}", ex.Message, ex.StackTrace);
            }

            Log.Write(new LogMsg(DateTime.Now,Thread.CurrentThread.ManagedThreadId, logType, sb.ToString()));
        }

        #endregion
    }
}
