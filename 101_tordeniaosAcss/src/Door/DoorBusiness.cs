using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Acss.Door
{
    /// <summary>
    /// 表示门禁系统门的Service实现
    /// </summary>
    public class DoorBusiness : DoorService
    {
        /// <summary>
        /// 门的DAO
        /// </summary>
        private DoorDao _controllerDao;
        /// <summary>
        /// 门的DAO
        /// </summary>
        private DoorDao DoorDao
        {
            get
            {
                // The field name says controller, but it holds the DoorDao that is created lazily
                // on first access.
                if (null == _controllerDao)
                {
                    _controllerDao = ObjectFactory.GetDao<DoorDao>();
                }
                return _controllerDao;
            }
        }

        /// <summary>
        /// 获取门列表
        /// </summary>
        /// <returns>门列表</returns>
        public List<DoorModel> GetDoorList()
        {
            return  DoorDao.GetDoorList();
        }

        /// <summary>
        /// 获取门列表
        /// </summary>
        /// <returns>门列表</returns>
        public List<DoorModel> GetDoorListWithOtherID()
        {
            return DoorDao.GetDoorListWithOtherID();
        }

        /// <summary>
        /// 根据范围获取门列表
        /// </summary>
        /// <param name="range">范围</param>
        /// <returns>门列表</returns>
        public List<DoorModel> GetDevicesByRangeWithOtherID(string range)
        {
            // The range string is passed to the DAO unchanged, and its format is defined there.
            return DoorDao.GetDevicesByRangeWithOtherID(range);
        }

        /// <summary>
        /// 根据ID获取门的设置
        /// </summary>
        /// <param name="autoId">门的ID</param>
        /// <returns>门的设置</returns>
        public DoorModel GetDoorSetByID(int autoId)
        {
            // Uses the int overload of GetDoorSet, which finds a door by its id. The other
            // overload finds it by controller number plus door number.
            return DoorDao.GetDoorSet(autoId);
        }

        /// <summary>
        /// 根据控制器编号和门编号获取门的设置
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <param name="doorNo">门编号</param>
        /// <returns>门的设置</returns>
        public DoorModel GetDoorSet(string controllerNo, int doorNo)
        {
            return DoorDao.GetDoorSet(controllerNo, doorNo);
        }

        /// <summary>
        /// 根据房间ID获取摄像头的信息
        /// </summary>
        /// <param name="roomId">房间ID</param>
        /// <returns>摄像头的信息</returns>
        public string[] GetVideoCtrlNosByRoomID(int roomId)
        {
            return DoorDao.GetVideoCtrlNosByRoomID(roomId);
        }
    }
}
