/*
 * Exposes one shared log4net logger. The first GetRoot call configures log4net from log4net.config
 * in the application base directory; later calls skip configuration and return the same logger.
 */
using log4net;
using log4net.Config;
using System;
using System.IO;
using System.Web;

namespace tordenia.Util
{
    public class Logger : tordenia.os.Util.Logger
    {
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(Logger));
        private static bool _HasInit = false;

        public static ILog GetRoot()
        {
            if (!_HasInit)
            {
                XmlConfigurator.Configure(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config")));
                _HasInit = true;
            }

            return _Logger;
        }
    }
}
