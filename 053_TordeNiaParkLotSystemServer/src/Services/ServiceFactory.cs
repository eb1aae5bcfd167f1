/*
 * Hands out IDataService objects built on the connection string from DbHelperSQL. Two shared
 * instances are created lazily on first request, and NewDataService builds a fresh one each call.
 * The InPark setting picks DataService when it is exactly "0", and CompositeDataService otherwise.
 */
using System.Configuration;
using TordeNia.ParkLotSystem.DAL;


namespace TordeNia.ParkLotSystem.Server.Services
{
    public class ServiceFactory
    {
        /// <summary>
        /// Static fields, so both shared services are common to every factory instance.
        /// </summary>
        private static IDataService _dataService;
        /// <summary>
        /// 获取组车出车状态是专用数据库服务
        /// </summary>
        private static IDataService _dataService2;
        /// <summary>
        /// Read once when the factory is constructed.
        /// </summary>
        private string _conn;

        public ServiceFactory()
        {
            _conn = DbHelperSQL.connectionString;
        }

        /// <summary>
        /// 创建IDataService实例，单例模式
        /// </summary>
        /// <returns></returns>
        public IDataService CreateDataService()
        {
            // Created on the first call and reused afterwards.
            if (_dataService == null)
            {
                _dataService = NewDataService();
            }
            return _dataService;
        }
        /// <summary>
        /// 创建IDataService实例，单例模式
        /// </summary>
        /// <returns></returns>
        public IDataService CreateDataService2()
        {
            // Built the same way as the first service but kept as a separate object.
            if (_dataService2 == null)
            {
                _dataService2 = NewDataService();
            }
            return _dataService2;
        }
        /// <summary>
        /// 创建IDataService新实例
        /// </summary>
        /// <returns></returns>
        public IDataService NewDataService()
        {
            IDataService dataService = null;
            var inpark = ConfigurationManager.AppSettings["InPark"];
            // A missing InPark setting, or any value other than "0", selects CompositeDataService.
            if (inpark=="0")
            {
                dataService = new DataService(_conn);
            }
            else
            {
                dataService = new CompositeDataService(_conn);
            }
            return dataService;
        }
    }
}
