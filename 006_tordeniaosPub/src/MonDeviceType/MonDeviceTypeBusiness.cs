/*
 * Exposes the monitored device type list by delegating to a MonDeviceTypeDao. The MonDeviceTypeDao
 * property fetches that DAO from ObjectFactory on first use and keeps it in _monDeviceTypeDao for
 * later calls.
 */
using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Pub.MonDeviceType
{
    public class MonDeviceTypeBusiness : MonDeviceTypeService
    {
        private MonDeviceTypeDao _monDeviceTypeDao = null;

        private MonDeviceTypeDao MonDeviceTypeDao
        {
            get
            {
                if (_monDeviceTypeDao == null) _monDeviceTypeDao = ObjectFactory.GetDao<MonDeviceTypeDao>();

                return _monDeviceTypeDao;
            }
        }

        public List<MonDeviceTypeModel> GetMonDeviceTypeList()
        {
            return MonDeviceTypeDao.GetMonDeviceTypeList();
        }
    }
}
