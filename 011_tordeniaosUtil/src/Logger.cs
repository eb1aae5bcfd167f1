/*
 * Hands out one shared log4net logger and configures log4net from log4net.config in the
 * application base directory the first time GetRoot or Log is used.
 */
using log4net;
using System;
using System.IO;

namespace tordenia.os.Util
{
    /// <summary>
    /// 日志处理工具类，用于获取log4net.ILog对象
    /// </summary>
    public class Logger
    {
        private static bool _HasInit = false;
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(Logger));

        /// <summary>
        /// 获取ILog对象
        /// </summary>
        /// <returns></returns>
        public static ILog GetRoot()
        {
            // The flag makes the configuration file load only on the first call.
            if (!_HasInit)
            {
                log4net.Config.XmlConfigurator.Configure(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config")));
                _HasInit = true;
            }
            return _Logger;
        }

        public static ILog Log
        {
            get
            {
                return GetRoot();
            }
        }
    }
}
