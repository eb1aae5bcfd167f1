/*
 * Exposes door status queries by forwarding each call to a door status DAO obtained from
 * ObjectFactory on first use, adding no checks or error handling.
 */
using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Acss.DoorStatus
{
    /// <summary>
    /// 表示门禁系统门状态的Service实现
    /// </summary>
    public class DoorStatusBusiness : DoorStatusService
    {
        /// <summary>
        /// 门的DAO
        /// </summary>
        private DoorStatusDao _doorStatusDao;
        /// <summary>
        /// 门的DAO
        /// </summary>
        private DoorStatusDao DoorStatusDao
        {
            // Creates the DAO on first access and caches it in _doorStatusDao, so every later call
            // on this instance uses the same DAO object.
            get
            {
                if (null == _doorStatusDao)
                {
                    _doorStatusDao = ObjectFactory.GetDao<DoorStatusDao>();
                }
                return _doorStatusDao;
            }
        }

        /// <summary>
        /// 获取门状态列表
        /// </summary>
        /// <returns>门状态列表</returns>
        public List<DoorStatusModel> GetDoorStatusList()
        {
            return DoorStatusDao.GetDoorStatusList();
        }

        /// <summary>
        /// 获取门状态列表
        /// </summary>
        /// <returns>门状态列表</returns>
        public List<DoorStatusModel> GetDoorStatusListWithOtherID()
        {
            return DoorStatusDao.GetDoorStatusListWithOtherID();
        }

        /// <summary>
        /// 获取门状态
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <param name="doorNo">门编号</param>
        /// <returns>门状态</returns>
        public DoorStatusModel GetDoorStatus(string controllerNo, int doorNo)
        {
            return DoorStatusDao.GetDoorStatus(controllerNo, doorNo);
        }
    }
}
