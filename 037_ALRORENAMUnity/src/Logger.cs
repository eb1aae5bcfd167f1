/*
 * Static logging facade that filters messages by two appSettings keys and writes them to a FileLog
 * in a "log" folder under the application base directory. Each public method forwards to WriteLog,
 * which checks the IsLog switch and the LogLevel threshold. It then joins the message with any
 * exception's message and stack trace, maps the level onto the file log's own level names and
 * writes one entry. WriteLog swallows every exception, so logging never throws to the caller.
 */
using TordeNia.Common.Log;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Configuration;

namespace ALROREN.AM.Unity
{
    public class Logger
    {
        private static ILog _log;
        private static ILog Log
        {
            get
            {
                // The file log is created on first use, together with its folder when that folder
                // is missing.
                if (_log == null)
                {
                    string baseDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                    if (!Directory.Exists(baseDir))
                        Directory.CreateDirectory(baseDir);
                    _log = new FileLog(baseDir);
                }
                return _log;
            }
        }
        public static bool IsLog
        {
            get
            {
                // Logging stays on when IsLog is missing or not an integer, because the failed
                // conversion is swallowed. Any integer other than 1 turns it off.
                var result = 1;
                try
                {
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["IsLog"]))
                    {
                        result = Convert.ToInt32(ConfigurationManager.AppSettings["IsLog"].ToString());
                    }
                }
                catch
                {

                }

                return result == 1 ? true : false;
            }
        }
        //添加日志级别设置
        private static string LogLevel
        {
            get
            {
                // Read on every call. Callers compare it after lowering its case, so "WARN" acts
                // like "warn".
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["LogLevel"]))
                {
                    return ConfigurationManager.AppSettings["LogLevel"].ToString();
                }
                return "info";
            }
        }

        #region 静态方法
        /// <summary>
        /// 记录致命错误日志
        /// </summary>
        /// <param name="message"></param>
        public static void Fault(string message)
        {
            Fault(message, null);
        }
        /// <summary>
        /// 记录致命错误日志
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        public static void Fault(string message, Exception ex)
        {
            WriteLog(message, LogType.Fault, ex);
        }
        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="message"></param>
        public static void Error(string message)
        {
            Error(message, null);
        }
        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        public static void Error(string message, Exception ex)
        {
            WriteLog(message, LogType.Error, ex);
        }
        /// <summary>
        /// 记录警告信息
        /// </summary>
        /// <param name="message"></param>
        public static void Warn(string message)
        {
            Warn(message, null);
        }
        /// <summary>
        /// 记录警告信息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        public static void Warn(string message, Exception ex)
        {
            WriteLog(message, LogType.Warn, ex);
        }
        /// <summary>
        /// 记录传感器消息（程序运行中需要记录到log文件的一些记录方法）
        /// </summary>
        /// <param name="message"></param>
        public static void Info(string message)
        {
            Info(message, null);
        }
        /// <summary>
        /// 记录传感器消息（程序运行中需要记录到log文件的一些记录方法）
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        public static void Info(string message, Exception ex)
        {
            WriteLog(message, LogType.Info, ex);
        }
        /// <summary>
        /// 记录调试信息
        /// </summary>
        /// <param name="message"></param>
        public static void Debug(string message)
        {
            Debug(message, null);
        }
        /// <summary>
        /// 记录调试信息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        public static void Debug(string message, Exception ex)
        {
            WriteLog(message, LogType.Debug, ex);
        }
        #endregion

        #region 私有方法
        private static void WriteLog(string message, LogType logType, Exception ex)
        {
            try
            {
                // IsLog is checked first, and a call with neither a message nor an exception
                // writes nothing.
                if (!IsLog || (string.IsNullOrEmpty(message) && ex == null))
                {
                    return;
                }
                //当输出等级为信息时不记录调试日志
                if (LogLevel.ToLower() == "info" && logType > LogType.Info)
                {
                    return;
                }
                //当输出等级调整为警告时仅记录警告和错误日志
                else if (LogLevel.ToLower() == "warn" && logType > LogType.Warn)
                {
                    return;
                }
                else if (LogLevel.ToLower() == "error" && logType > LogType.Error)
                {
                    return;
                }

                // Only entries that passed the level filter reach this point. That filter compares
                // LogType values numerically and drops a level above the threshold. A LogLevel
                // other than info, warn or error, such as debug, lets every level through.
                StringBuilder stringBuilder = new StringBuilder();
                // 如果逻辑消息不为空
                if (!string.IsNullOrEmpty(message))
                {
                    stringBuilder.Append(message);
                }
                // 如果异常不为空，前面换行，接着显示异常，包括异常消息与异常堆栈
                if (ex != null)
                {
                    if (stringBuilder.Length > 0)
                    {
                        stringBuilder.Append("\r\n");
                    }
                    // With both present, the entry reads: message, CRLF, exception message, CRLF,
                    // stack trace.
                    stringBuilder.AppendFormat("{0}\r\n{1}", ex.Message, ex.StackTrace);
                }
                // The file log keeps its own level names: a fault is written as an error.
                TordeNia.Common.Log.LogType fileLogType = (TordeNia.Common.Log.LogType)Enum.Parse(typeof(TordeNia.Common.Log.LogType), logType == LogType.Fault ? "Error" : logType.ToString(), true);
                // Enum.Parse matches the level name ignoring case, and a name the file log lacks
                // makes it throw, so the catch drops the entry. Each entry carries local time and
                // the managed thread id.
                Log.Write(new LogMsg(DateTime.Now, Thread.CurrentThread.ManagedThreadId, fileLogType, stringBuilder.ToString()));
            }
            catch (Exception )
            {

            }
        }
        #endregion
    }
}
