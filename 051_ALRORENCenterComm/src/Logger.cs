/*
 * Hands out one shared log4net logger, loading log4net.config from the application's base
 * directory the first time GetRoot is called; later calls skip configuration.
 */
using log4net;
using System;
using System.IO;

namespace ALROREN.Center.Comm
{
    public class Logger
    {
        private static bool _HasInit = false;
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(Logger));

        public static ILog GetRoot()
        {
            if (!_HasInit)
            {
                log4net.Config.XmlConfigurator.Configure(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config")));
                _HasInit = true;
            }
            return _Logger;
        }
    }
}
