/*
 * Serves room, building and estate-structure queries and structure edits by forwarding each call
 * unchanged to one of three data-access objects. Each DAO is obtained through ObjectFactory.GetDao
 * the first time its property is read, then reused by the same RoomBusiness instance, so a DAO
 * whose methods are never called is never created. Nothing here validates arguments, caches
 * results or transforms data: nulls, empty lists and integer results come straight from the DAO
 * layer.
 */
using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.Pub.Room
{
    /// <summary>
    /// 项目层结构设置
    /// </summary>
    public class RoomBusiness : RoomService
    {
        /// <summary>
        /// Backing fields for the lazily built DAOs. They stay null until the matching property
        /// below is first read, and only those properties assign them.
        /// </summary>
        private RoomDao _roomDao;
        private BuildingDao _buildingDao;
        private UptownStructDao _uptownStructDao;

        /// <summary>
        /// Creates the room DAO on first access and returns the same instance afterwards. Every
        /// room query reads this property rather than the field, so the null check always runs
        /// first.
        /// </summary>
        private RoomDao RoomDao
        {
            get
            {
                if (_roomDao == null)
                {
                    _roomDao = ObjectFactory.GetDao<RoomDao>();
                }
                return _roomDao;
            }
        }

        /// <summary>
        /// Same lazy pattern as RoomDao. It backs the building list, the building detail and the
        /// floor-count methods.
        /// </summary>
        private BuildingDao BuildingDao
        {
            get
            {
                if (_buildingDao == null)
                {
                    _buildingDao = ObjectFactory.GetDao<BuildingDao>();
                }
                return _buildingDao;
            }
        }

        /// <summary>
        /// Same lazy pattern again. This one backs all estate-structure reads and writes, including
        /// the floor lookup and the module-ID maximum.
        /// </summary>
        private UptownStructDao UptownStructDao
        {
            get
            {
                if (_uptownStructDao == null)
                {
                    _uptownStructDao = ObjectFactory.GetDao<UptownStructDao>();
                }
                return _uptownStructDao;
            }
        }

        /// <summary>
        /// 获取所有房间信息
        /// </summary>
        /// <returns></returns>
        public List<RoomModel> GetRoomList()
        {
            return this.RoomDao.GetRoomList();
        }

        /// <summary>
        /// 获取房间详细信息
        /// </summary>
        /// <param name="roomID">房间id</param>
        /// <returns></returns>
        public RoomModel GetRoomInfo(int roomID)
        {
            return this.RoomDao.GetRoomInfo(roomID);
        }

        /// <summary>
        /// 根据编码查询房间信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public RoomModel GetRoomInfoByCode(string code)
        {
            return this.RoomDao.GetRoomInfoByCode(code);
        }

        /// <summary>
        /// 获取楼栋信息
        /// </summary>
        /// <returns></returns>
        public List<BuildingModel> GetBuildingList()
        {
            return this.BuildingDao.GetBuildingList();
        }

        /// <summary>
        /// 获取楼栋信息
        /// </summary>
        /// <param name="buildID">楼栋id</param>
        /// <returns></returns>
        public BuildingModel GetBuildingInfo(int buildID)
        {
            return this.BuildingDao.GetBuildingInfo(buildID);
        }

        /// <summary>
        /// 根据楼栋获取指定楼栋的总层数
        /// </summary>
        /// <param name="buildID">楼栋id</param>
        /// <returns></returns>
        public int GetFloorNumber(int buildID)
        {
            return this.BuildingDao.GetFloorNumber(buildID);
        }

        /// <summary>
        /// 获取小区结构设置信息
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <returns></returns>
        public UptownStructModel GetUptownStructInfo(int autoId)
        {
            return this.UptownStructDao.GetUptownStructInfo(autoId);
        }

        /// <summary>
        /// 根据编码获取小区结构设置信息
        /// </summary>
        /// <param name="code">设置编码</param>
        /// <returns></returns>
        public UptownStructModel GetUptownStructInfoByCode(string code)
        {
            return this.UptownStructDao.GetUptownStructInfoByCode(code);
        }

        /// <summary>
        /// 根据编码获取小区结构设置信息
        /// </summary>
        /// <param name="code">设置编码</param>
        /// <returns></returns>
        public UptownStructModel GetUptownStructInfoByCode(int cid, string code)
        {
            // This overload passes cid together with the code, so the DAO lookup has an extra key.
            // The single-argument overload above sends only the code.
            return this.UptownStructDao.GetUptownStructInfoByCode(cid, code);
        }

        /// <summary>
        /// 添加小区结构设置
        /// </summary>
        /// <param name="model">小区结构设置</param>
        /// <returns></returns>
        public int AddUptownStructInfo(UptownStructModel model)
        {
            // Returns whatever integer the DAO reports for the insert. Its meaning is decided in
            // the DAO, not here.
            return this.UptownStructDao.AddUptownStructInfo(model);
        }



        /// <summary>
        /// 修改小区结构设置信息
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <param name="name">设置名称</param>
        /// <param name="code">设置编码</param>
        /// <returns></returns>
        public int UpdateUptownStructInfo(int autoId, string name, string code)
        {
            return this.UptownStructDao.UpdateUptownStructInfo(autoId, name, code);
        }

        /// <summary>
        /// 修改小区结构设置信息
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <param name="name">设置名称</param>
        /// <param name="code">设置编码</param>
        /// <returns></returns>
        public int UpdateUptownStructInfo(int autoId, string name, string code, decimal longitude, decimal latitude)
        {
            // Longitude and latitude are handed through as decimal, so the DAO receives them
            // without any floating-point conversion in this layer.
            return this.UptownStructDao.UpdateUptownStructInfo(autoId, name, code, longitude, latitude);
        }



        /// <summary>
        /// 根据楼栋编码和楼层查询楼层结构设置信息
        /// </summary>
        /// <returns></returns>
        public UptownStructModel GetFloorInfo(int pid, int floor)
        {
            // pid and floor are passed in that order. Both are int, so swapped arguments would
            // still compile and silently query the wrong record.
            return this.UptownStructDao.GetFloorInfo(pid, floor);
        }

        /// <summary>
        /// 获取功能模块ID最大值
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public int GetMaxModuleID(int pid)
        {
            // The maximum is scoped to the given pid by the DAO. Nothing here adjusts it, so any
            // next-ID arithmetic belongs to the caller.
            return this.UptownStructDao.GetMaxModuleID(pid);
        }
    }
}
