/*
 * Service facade over DeviceDao: each public method forwards its arguments unchanged to the DAO
 * and returns the result. Filtering, tree linking and null results therefore all come from the
 * DAO. The DAO is obtained from PubFactory on first use, with this service's DbContext.
 */
using System.Collections.Generic;

namespace ALROREN.Pub.Device
{
    public class DeviceService : IDeviceService
    {
        #region 属性

        /// <summary>
        /// 数据库访问上下文
        /// </summary>
        TordeNia.Common.Data.DbContext _db;
        /// <summary>
        /// 设备DAO
        /// </summary>
        DeviceDao _DeviceDao;

        /// <summary>
        /// 数据库访问上下文
        /// </summary>
        protected TordeNia.Common.Data.DbContext Db
        {
            get
            {
                return _db;
            }
        }

        /// <summary>
        /// 设备DAO
        /// </summary>
        private DeviceDao DeviceDao
        {
            get
            {
                // The DAO is created on first access only, so constructing the service touches no
                // database; later calls reuse the same DAO instance.
                if (null == _DeviceDao)
                {
                    _DeviceDao = PubFactory.GetDao<DeviceDao>(this.Db);
                }
                return _DeviceDao;
            }
        }

        #endregion

        #region 构造方法

        public DeviceService(TordeNia.Common.Data.DbContext db)
        {
            // The context is kept as given and is only handed to PubFactory when the DAO is first
            // needed.
            _db = db;
        }

        #endregion

        /// <summary>
        /// 根据ID获取设备信息
        /// </summary>
        /// <param name="deviceID">设备ID</param>
        /// <param name="includeChildren">是否包含下级设备</param>
        /// <returns>设备信息</returns>
        public DeviceModel GetDeviceByID(int deviceID, bool includeChildren = true)
        {
            // includeChildren defaults to true here as it does in the DAO; an unknown ID yields
            // null.
            return this.DeviceDao.GetDeviceByID(deviceID, includeChildren);
        }

        /// <summary>
        /// 根据父设备ID获取设备列表
        /// </summary>
        /// <param name="pDeviceID">父设备ID</param>
        /// <returns>设备列表</returns>
        public List<DeviceModel> GetDeviceListByParentID(int pDeviceID)
        {
            return this.DeviceDao.GetDeviceListByParentID(pDeviceID);
        }

        /// <summary>
        /// 根据部门ID获取设备列表
        /// </summary>
        /// <param name="siteID">部门ID</param>
        /// <returns>设备列表</returns>
        public List<DeviceModel> GetDeviceListBySiteID(int siteID)
        {
            return this.DeviceDao.GetDeviceListBySiteID(siteID);
        }

        /// <summary>
        /// 根据条件获取设备列表
        /// </summary>
        /// <param name="condition">条件模型</param>
        /// <returns>设备列表</returns>
        public List<DeviceModel> GetDeviceList(DeviceConditionModel condition)
        {
            // A null condition is passed through unchanged and returns every device.
            return this.DeviceDao.GetDeviceList(condition);
        }
    }
}
