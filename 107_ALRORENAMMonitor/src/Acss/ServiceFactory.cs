/*
 * Creates and caches the program's single data service. Instance reads the "monitor" section's
 * connection string when the type is first used. CreateDataService builds a DefaultDataService on
 * that string once and returns that same object to every caller.
 */
using ALROREN.AM.Monitor.Configuration;
using System.Configuration;
using ALROREN.AM.Monitor.Services;

namespace ALROREN.AM.Monitor.Acss
{
    /// <summary>
    /// 单例
    /// </summary>
    public class ServiceFactory
    {
        public static readonly ServiceFactory Instance = new ServiceFactory();
        
        private string _conn;
        private IDataService _service;
        private object _lock = new object();

        private ServiceFactory() 
        {
            MonitorSection section = ConfigurationManager.GetSection("monitor") as MonitorSection;
            _conn = section.Connection.ConnectionString;
        }

        /// <summary>
        /// 数据服务
        /// </summary>
        /// <returns></returns>
        public IDataService CreateDataService()
        {
            // This is a double check: the outer test skips the lock once the service exists, and
            // the inner test stops two racing threads from both constructing it.
            if (_service == null)
            {
                lock (_lock)
                {
                    if (_service == null)
                        _service = new DefaultDataService(_conn);
                }
            }

            return _service;
        }
    }
    
}
