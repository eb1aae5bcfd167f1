/*
 * Hands out one shared data service and one shared file log. The constructor reads connection
 * strings and an IsOnline flag from app settings, and the first CreateDataService call picks the
 * online or offline service, which is cached in a static field for every later factory.
 */
using TordeNia.Common.Log;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace TordeNia.Touch.Services
{
    public class ServiceFactory
    {       
        private static IDataService _dataService;
    
        private static ILog _log;

        private string _conn;
        private string _offlineConn;

        private bool _isOnline;

        public ServiceFactory()
        {
            _conn = ConfigurationManager.AppSettings["DBConnection"];
            _offlineConn = ConfigurationManager.AppSettings["OfflineConnection"];

            string value = ConfigurationManager.AppSettings["IsOnline"];
            // Only the exact string "1" selects online; a missing setting or any other value
            // selects the offline database.
            _isOnline = value == "1";
        }

        public IDataService CreateDataService()
        {
            // The cache is static, so the factory that calls first fixes the service for the whole
            // process.
            if (_dataService == null)
            {
                if (_isOnline)
                {
                    _dataService = new DataService(_conn, DbType.SqlClient);
                }
                else
                {
                    _dataService = new OfflineDataService(_offlineConn,DbType.SqlServerCe);
                }
            }

            return _dataService;
        }
        public ILog CreateLog()
        {
            if (_log == null)
            {
                if (!System.IO.Directory.Exists("log"))
                    System.IO.Directory.CreateDirectory("log");
                _log = new FileLog("log\\");
            }
            return _log;

        }
    }
}
