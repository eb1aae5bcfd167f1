/*
 * Serves controller-related queries from two sources: magnet-lock status, which goes through a
 * magnet status DAO, and controller status, which goes through the shared device-status service
 * from ObjectFactory, always restricted to device type 3. Single-status lookups build a condition,
 * call the list methods in this class and take the first element or null. The controller list
 * comes from a third DAO. Each dependency is created on first access and then cached in its field.
 */
using tordenia.os.Common;
using tordenia.os.Pub.MonDeviceStatus;
using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Acss.Controller
{
    /// <summary>
    /// 表示门禁系统控制器的Service实现
    /// </summary>
    public class ControllerBusiness : ControllerService
    {
        /// <summary>
        /// 磁力锁状态DAO
        /// </summary>
        private MagnetStatusDao _magnetStatusDao;
        /// <summary>
        /// 磁力锁状态DAO
        /// </summary>
        private MagnetStatusDao MagnetStatusDao
        {
            // Creates the magnet status DAO on first access and reuses it from _magnetStatusDao
            // afterwards.
            get
            {
                if (null == _magnetStatusDao)
                {
                    _magnetStatusDao = ObjectFactory.GetDao<MagnetStatusDao>();
                }
                return _magnetStatusDao;
            }
        }

        /// <summary>
        /// 控制器状态Service
        /// </summary>
        private MonDeviceStatusService _deviceStatusService;
        /// <summary>
        /// 控制器状态Service
        /// </summary>
        private MonDeviceStatusService DeviceStatusService
        {
            // The status service is obtained through GetService rather than GetDao, because
            // controller status comes from the shared device-status component, not from a
            // controller-specific table.
            get
            {
                if (null == _deviceStatusService)
                {
                    _deviceStatusService = ObjectFactory.GetService<MonDeviceStatusService>();
                }
                return _deviceStatusService;
            }
        }

        /// <summary>
        /// 门禁系统控制器的DAO
        /// </summary>
        private ControllerDao _controllerDao;
        /// <summary>
        /// 门禁系统控制器的DAO
        /// </summary>
        private ControllerDao ControllerDao
        {
            get
            {
                if (null == _controllerDao)
                {
                    _controllerDao = ObjectFactory.GetDao<ControllerDao>();
                }
                return _controllerDao;
            }
        }

        /// <summary>
        /// 获取磁力锁状态
        /// </summary>
        /// <param name="seqNo">序列号</param>
        /// <returns>磁力锁的状态</returns>
        public MagnetStatusModel GetMagnetStatus(int seqNo)
        {
            return MagnetStatusDao.GetStatus(seqNo);
        }

        /// <summary>
        /// 获取最后的磁力锁状态
        /// </summary>
        /// <param name="magnetNo">磁力锁编号</param>
        /// <returns>磁力锁的状态</returns>
        public MagnetStatusModel GetLastMagnetStatusByMagnetNo(string magnetNo)
        {
            return MagnetStatusDao.GetLastStatusByMagnetNo(magnetNo);
        }

        /// <summary>
        /// 获取最后一次同步的磁力锁状态数据
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>最后一次同步的磁力锁状态数据</returns>
        public List<MagnetStatusModel> GetLastMagnetStatusList(MagnetStatusConditionModel condition)
        {
            return MagnetStatusDao.GetLastStatusList(condition);
        }

        /// <summary>
        /// 获取磁力锁状态列表
        /// </summary>
        /// <param name="magnetNo">磁力锁编号</param>
        /// <returns>磁力锁状态列表</returns>
        public List<MagnetStatusModel> GetMagnetStatusListByMagnetNo(string magnetNo)
        {
            return MagnetStatusDao.GetStatusListByMagnetNo(magnetNo);
        }

        /// <summary>
        /// 获取磁力锁状态列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>磁力锁状态列表</returns>
        public List<MagnetStatusModel> GetMagnetStatusList(MagnetStatusConditionModel condition)
        {
            return MagnetStatusDao.GetStatusList(condition);
        }

        /// <summary>
        /// 根据序列号获取控制器的状态
        /// </summary>
        /// <param name="seqNo">序列号</param>
        /// <returns>控制器的状态</returns>
        public MonDeviceStatusModel GetControllerStatusByID(long seqNo)
        {
            // A non-positive id returns null without any query.
            if (seqNo <= 0)
            {
                return null;
            }

            MonDeviceStatusConditionModel condition = new MonDeviceStatusConditionModel();
            condition.SeqNo = seqNo;

            // The lookup goes through the history list, which is filtered by SeqNo, because a
            // status id names one stored record, not a current state.
            List<MonDeviceStatusModel> list = GetHistoryControllerStatusList(condition);

            return (null != list && list.Count > 0) ? list[0] : null;
        }

        /// <summary>
        /// 获取控制器的当前状态
        /// </summary>
        /// <param name="devNo">设备编号</param>
        /// <returns>控制器的当前状态</returns>
        public MonDeviceStatusModel GetCurrentControllerStatusByDevNo(string devNo)
        {
            // A null or empty device number returns null without querying.
            if (string.IsNullOrEmpty(devNo))
            {
                return null;
            }

            MonDeviceStatusConditionModel condition = new MonDeviceStatusConditionModel();
            condition.DevNo = devNo;

            // Only the first element is returned, so if the service gives several current statuses
            // for one DevNo, the rest are ignored.
            List<MonDeviceStatusModel> list = GetCurrentControllerStatusList(condition);

            return (null != list && list.Count > 0) ? list[0] : null;
        }

        /// <summary>
        /// 获取控制器的当前状态列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>控制器的当前状态列表</returns>
        public List<MonDeviceStatusModel> GetCurrentControllerStatusList(MonDeviceStatusConditionModel condition)
        {
            // A null condition is replaced by an empty one so the device type can still be set.
            if (null == condition)
                condition = new MonDeviceStatusConditionModel();
                
            // DevType is always overwritten with 3, even when the caller set another value.
            // Because the caller's condition object itself is changed, the caller sees DevType 3
            // after the call.
            condition.DevType = 3;
            return DeviceStatusService.GetCurrentStatusList(condition);
        }

        /// <summary>
        /// 获取控制器的历史状态列表
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>控制器的历史状态列表</returns>
        public List<MonDeviceStatusModel> GetHistoryControllerStatusList(MonDeviceStatusConditionModel condition)
        {
            if (null == condition)
                condition = new MonDeviceStatusConditionModel();
            // Same forced DevType 3 as for current status, so history queries through this class
            // never return other device types.
            condition.DevType = 3;
            return DeviceStatusService.GetHistoryStatusList(condition);
        }

        /// <summary>
        /// 获取控制器列表
        /// </summary>
        /// <returns>控制器列表</returns>
        public List<ControllerModel> GetControllerList()
        {
            // Returns the controller DAO's list directly, with no filtering or error handling.
            return ControllerDao.GetControllerList(); ;
        }
    }
}
