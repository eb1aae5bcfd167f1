/*
 * Business-layer entry point that returns the device status info list by delegating straight to a
 * DAO obtained from ObjectFactory. The DAO is created on first access and then reused by the same
 * instance for every later call.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.MonDeviceStatusInfo
{
    public class MonDeviceStatusInfoBusiness:MonDeviceStatusInfoService
    {
        private MonDeviceStatusInfoDao _monDeviceStatusInfoDao;
        private MonDeviceStatusInfoDao MonDeviceStatusInfoDao
        {
            get
            {
                if (_monDeviceStatusInfoDao == null)
                {
                    _monDeviceStatusInfoDao = ObjectFactory.GetDao<MonDeviceStatusInfoDao>();
                }
                return this._monDeviceStatusInfoDao;
            }
        }
        public List<MonDeviceStatusInfoModel> GetMonDeviceStatusInfoList()
        {
            return MonDeviceStatusInfoDao.GetMonDeviceStatusInfoList();
        }
    }
}
