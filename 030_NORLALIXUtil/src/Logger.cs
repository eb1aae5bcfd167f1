using System.IO;
using log4net;
using log4net.Config;
using System;

namespace NORLALIX.Util
{
    /// <summary>
    /// Every caller shares one logger named after this class, so log output is not tagged by the
    /// calling type.
    /// </summary>
    public class Logger
    {
        // Static, to prevent repeated initialization.
        private static bool _HasInit = false;

        // Static, to allow static and non-static functions to share loggers.
        private static readonly ILog _Logger =
            LogManager.GetLogger(typeof(Logger));

        // Returns the singleton logger instance.  This logger will be 
        // configured with the built-in log4net configurator, which 
        // uses log4net.config in the same directory as the hosting executable!!
        public static ILog GetRoot()
        {
            // The flag is unsynchronized, so concurrent first calls may each run the
            // configuration.
            if (!_HasInit)
            {
                // Configure the Log4Net configurator, and point it to the
                // log4net.config in this folder.
                FileInfo configFile = new FileInfo(Path.Combine(
                    AppDomain.CurrentDomain.BaseDirectory,"log4net.config"));
                XmlConfigurator.Configure(configFile);
                
                // Set only after Configure returns, so a throwing Configure is retried on the next
                // call.
                _HasInit = true;
            }
            return _Logger;
        }
    }
}
