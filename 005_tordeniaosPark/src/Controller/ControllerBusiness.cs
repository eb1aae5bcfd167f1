/*
 * Gives the park code a business layer over controller data. Each public method passes its
 * arguments unchanged to the matching ControllerDao method and returns that result as is, with no
 * checks of its own. The DAO comes from ObjectFactory on first use through a lazily filled private
 * property, and is then kept for the life of the object, so every call on one instance goes
 * through the same DAO. How null, empty or unknown keys are handled depends entirely on the DAO.
 */
using System.Collections.Generic;
using System.Data;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.Park.Controller
{
    /// <summary>
    /// 业务逻辑
    /// </summary>
    public class ControllerBusiness : ControllerService
    {
        /// <summary>
        /// Backing field for the lazily created DAO; read it only through ControllerDaoDao, because
        /// it stays null until that property first runs.
        /// </summary>
        private ControllerDao _ControllerDaoDao;

        private ControllerDao ControllerDaoDao
        {
            get
            {
                // The DAO is requested from ObjectFactory only while the field is still null, so
                // later calls reuse the instance obtained the first time.
                if (_ControllerDaoDao == null)
                {
                    _ControllerDaoDao =
                        ObjectFactory.GetDao<ControllerDao>();
                }
                return _ControllerDaoDao;
            }
        }

        /// <summary>
        /// 获取控制器
        /// </summary>
        /// <param name="deviceID">设备ID</param>
        /// <returns>控制器</returns>
        public ControllerModel GetController(int deviceID)
        {
            // This and every method below pass the argument straight to the DAO; a key with no
            // matching controller yields whatever the DAO returns for no match.
            return ControllerDaoDao.GetController(deviceID);
        }
        /// <summary>
        /// 获取控制器
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <returns>控制器</returns>
        public ControllerModel GetControllerByNo(string controllerNo)
        {
            return ControllerDaoDao.GetControllerByNo(controllerNo);
        }
        /// <summary>
        /// 获取控制器列表
        /// </summary>
        /// <param name="pDeviceID">父级设备ID</param>
        /// <returns>控制器列表</returns>
        public List<ControllerModel> GetControllerListByParentID(int pDeviceID)
        {
            return ControllerDaoDao.GetControllerListByParentID(pDeviceID);
        }

        /// <summary>
        /// 获取控制器列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>控制器列表</returns>
        public List<ControllerModel> GetControllerList(ControllerConditionModel condition)
        {
            return ControllerDaoDao.GetControllerList(condition);
        }

        /// <summary>
        /// 获取所有通道
        /// </summary>
        /// <returns></returns>
        public List<ControllerModel> GetAllChannels()
        {
            return ControllerDaoDao.GetAllChannels();
        }

        /// <summary>
        /// 通过ip获取控制器
        /// </summary>
        /// <param name="address">ip地址</param>
        /// <returns></returns>
        public ControllerModel GetControllerByAddress(string address)
        {
            return ControllerDaoDao.GetControllerByAddress(address);
        }

        /// <summary>
        /// 获取上传信息
        /// </summary>
        /// <param name="controllerNos"></param>
        /// <returns></returns>
        public List<ControllerModel> GetUploadControllers(IEnumerable<string> controllerNos)
        {
            // The sequence of controller numbers is handed on without being enumerated here, so it
            // is read only inside the DAO.
            return ControllerDaoDao.GetUploadControllers(controllerNos);
        }

        /// <summary>
        /// 获取设备全路径
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <returns></returns>
        public string GetFullName(string controllerNo)
        {
            return ControllerDaoDao.GetFullName(controllerNo);
        }

        /// <summary>
        /// 根据设备全路径获取控制器地址
        /// </summary>
        /// <param name="fullName">控制器</param>
        /// <returns></returns>
        public int GetControllerAddress(string fullName)
        {
            return ControllerDaoDao.GetControllerAddress(fullName);
        }

        /// <summary>
        /// 获取蓝牙、胶囊口通道
        /// </summary>
        /// <param name="type">类型（1：已上传，0：未上传）</param>
        /// <returns></returns>
        public int GetInOutNumber(int type)
        {
            return ControllerDaoDao.GetInOutNumber(type);
        }
        /// <summary>
        /// 获取蓝牙、胶囊口通道
        /// </summary>
        /// <returns>获取胶囊口和蓝牙地址详细信息</returns>
        public DataTable GetPortalInfo()
        {
            return ControllerDaoDao.GetPortalInfo();
        }

        /// <summary>
        /// 根据设备全路径获取控制器地址
        /// </summary>
        /// <param name="fullName">控制器名称</param>
        /// <returns></returns>
        public int GetControllerAddressInCs(string fullName)
        {
            // Has the same signature as GetControllerAddress but calls a different DAO method; any
            // difference between the two lies in the DAO.
            return ControllerDaoDao.GetControllerAddressInCs(fullName);
        }

        /// <summary>
        /// 获取未上传的控制器
        /// </summary>
        /// <returns></returns>
        public List<ControllerModel> GetUnUploadController()
        {
            return ControllerDaoDao.GetUnUploadController();
        }

        /// <summary>
        /// 更新控制器上传状态
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <returns></returns>
        public int UpdateControllerUploadStatus(string controllerNo)
        {
            // Returns the DAO's integer result unchanged; this layer does not check it, so the
            // caller decides what a zero result means.
            return ControllerDaoDao.UpdateControllerUploadStatus(controllerNo);
        }
    }
}
