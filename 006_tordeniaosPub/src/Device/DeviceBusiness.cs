/*
 * Service over parking entrance device data that passes each query unchanged to a data-access
 * object and returns its result. Two DAOs, one for devices and one for examine-control records,
 * are fetched from ObjectFactory on first use and cached in fields. Each instance asks the factory
 * at most once per DAO while it gets a non-null object. No method adds filtering, result caching
 * or null handling of its own.
 */
using System.Collections.Generic;
using tordenia.os.Communicator;
using tordenia.os.Util;

namespace tordenia.os.Pub.Device
{
    /// <summary>
    /// 出入口设备数据业务类
    /// </summary>
    public class DeviceBusiness : DeviceService
    {
        private DeviceDao _DeviceDao;

        private ExamineCtrlDao _ExamineCtrlDao;

        /// <summary>
        /// 出入口设备数据DAO
        /// </summary>
        private DeviceDao DeviceDao
        {
            get
            {
                // The factory is called only while the field is null, so if the factory returns
                // null it is asked again on the next access.
                if (_DeviceDao == null)
                {
                    _DeviceDao = ObjectFactory.GetDao<DeviceDao>();
                }
                return _DeviceDao;
            }
        }
        private ExamineCtrlDao ExamineCtrlDao
        {
            get
            {
                if (_ExamineCtrlDao == null)
                {
                    _ExamineCtrlDao = ObjectFactory.GetDao<ExamineCtrlDao>();
                }
                return _ExamineCtrlDao;
            }
        }

        /// <summary>
        /// 根据设备ID获取设备信息
        /// </summary>
        /// <param name="deviceID">设备ID</param>
        /// <returns>设备信息</returns>
        public DeviceModel GetDeviceByID(int deviceID)
        {
            return DeviceDao.GetDeviceByID(deviceID);
        }

        /// <summary>
        /// 根据父设备ID获取子设备列表
        /// </summary>
        /// <param name="pDeviceID">父设备ID</param>
        /// <returns>子设备列表</returns>
        public List<DeviceModel> GetDeviceListByParentID(int pDeviceID)
        {
            return DeviceDao.GetDeviceListByParentID(pDeviceID);
        }

        /// <summary>
        /// 根据停车场获取设备列表
        /// </summary>
        /// <param name="siteID">停车场ID</param>
        /// <returns>停车场的设备列表</returns>
        public List<DeviceModel> GetDeviceListBySiteID(int siteID)
        {
            return DeviceDao.GetDeviceListBySiteID(siteID);
        }

        /// <summary>
        /// 获取设备列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>设备列表</returns>
        public List<DeviceModel> GetDeviceList(DeviceConditionModel condition)
        {
            return DeviceDao.GetDeviceList(condition);
        }

        public List<ExamineCtrlModel> GetExamineCtrlList(ExamineCtrlModel condition)
        {
            // Passes the ExamineCtrlModel straight through as the query condition to the
            // examine-control DAO's GetDeviceList.
            return ExamineCtrlDao.GetDeviceList(condition);
        }
    }
}
