/*
 * Hands out one shared DefaultDataService built from the monitor section's connection string,
 * which is read once when the singleton is created. The service is built on first request. The
 * lock and the second null check stop concurrent first callers from creating two.
 */
using System.Configuration;
using ALROREN.AM.Monitor.Configuration;
namespace ALROREN.AM.Monitor.Services
{
    public class ServiceFactory
    {
        public static readonly ServiceFactory Instance=new ServiceFactory();

        private string _conn;

        private IDataService _service;

        private object _lock=new object();

        private ServiceFactory()
        {
            var section = ConfigurationManager.GetSection("monitor") as
                MonitorSection;
            _conn = section.Connection.ConnectionString;
        }

        public IDataService CreateDataService()
        {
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
