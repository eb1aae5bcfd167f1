/*
 * Service facade for rooms, buildings and the uptown structure tree. Each method forwards to one
 * of three DAOs, RoomDao, BuildingDao or UptownStructDao, and returns the result unchanged. All
 * three DAOs are created lazily through PubFactory with the same DbContext, so a service instance
 * only creates the DAOs its callers actually use.
 */
using System.Collections.Generic;

using TordeNia.Common.Data;

namespace ALROREN.Pub.Room
{
    public class RoomService : IRoomService
    {
        #region 属性

        /// <summary>
        /// 数据库访问上下文
        /// </summary>
        TordeNia.Common.Data.DbContext _db;
        /// <summary>
        /// UptownStructDao
        /// </summary>
        UptownStructDao _uptownStructDao;
        /// <summary>
        /// RoomDao
        /// </summary>
        RoomDao _roomDao;
        /// <summary>
        /// BuildingDao
        /// </summary>
        BuildingDao _buildingDao;

        /// <summary>
        /// 数据库访问上下文
        /// </summary>
        protected TordeNia.Common.Data.DbContext Db
        {
            get
            {
                // Returns the context passed to the constructor; every DAO this service creates is
                // bound to it.
                return _db;
            }
        }

        /// <summary>
        /// UptownStructDao
        /// </summary>
        private UptownStructDao UptownStructDao
        {
            get
            {
                // The structure DAO is created on the first structure call and reused for the life
                // of this service.
                if (null == _uptownStructDao)
                {
                    _uptownStructDao = PubFactory.GetDao<UptownStructDao>(this.Db);
                }
                return _uptownStructDao;
            }
        }

        /// <summary>
        /// RoomDao
        /// </summary>
        private RoomDao RoomDao
        {
            get
            {
                // Same lazy pattern: the room DAO exists only after the first room query.
                if (null == _roomDao)
                {
                    _roomDao = PubFactory.GetDao<RoomDao>(this.Db);
                }
                return _roomDao;
            }
        }

        /// <summary>
        /// BuildingDao
        /// </summary>
        private BuildingDao BuildingDao
        {
            get
            {
                if (null == _buildingDao)
                {
                    // Building queries get their own DAO, created on first use.
                    _buildingDao = PubFactory.GetDao<BuildingDao>(this.Db);
                }
                return _buildingDao;
            }
        }

        #endregion

        #region 构造方法

        public RoomService(TordeNia.Common.Data.DbContext db)
        {
            // Stores the context only; no DAO is created and no query runs here.
            _db = db;
        }

        #endregion

        #region IRoomService 成员

        /// <summary>
        /// 获取房间列表
        /// </summary>
        /// <returns>房间列表</returns>
        public List<RoomModel> GetRoomList()
        {
            return this.RoomDao.GetRoomList();
        }

        /// <summary>
        /// 获取房间对象
        /// </summary>
        /// <param name="roomID">房间ID</param>
        /// <returns>房间对象</returns>
        public RoomModel GetRoomInfo(int roomID)
        {
            return this.RoomDao.GetRoomInfo(roomID);
        }

        /// <summary>
        /// 获取楼栋列表
        /// </summary>
        /// <returns>楼栋列表</returns>
        public List<BuildingModel> GetBuildingList()
        {
            // Buildings come from BuildingDao, separately from the generic structure list that
            // UptownStructDao returns.
            return this.BuildingDao.GetBuildingList();
        }

        /// <summary>
        /// 获取楼栋对象
        /// </summary>
        /// <param name="buildID">楼栋ID</param>
        /// <returns>楼栋对象</returns>
        public BuildingModel GetBuildingInfo(int buildID)
        {
            return this.BuildingDao.GetBuildingInfo(buildID);
        }

        /// <summary>
        /// 获取小区结构列表
        /// </summary>
        /// <returns>小区结构列表</returns>
        public List<UptownStructModel> GetUptownStructList()
        {
            return this.UptownStructDao.GetUptownStructList();
        }

        /// <summary>
        /// 根据父ID获取小区结构子级列表
        /// </summary>
        /// <returns>小区结构子级列表</returns>
        public List<UptownStructModel> GetChildUptownStructList(int pid)
        {
            // pid is passed as given; UptownStructDao decides which levels below it are returned.
            return this.UptownStructDao.GetChildUptownStructList(pid);
        }

        /// <summary>
        /// 获取小区结构对象
        /// </summary>
        /// <param name="autoId">结构ID</param>
        /// <returns>小区结构对象</returns>
        public UptownStructModel GetUptownStructInfo(int autoId)
        {
            // autoId is passed straight through, and whatever the DAO returns for an unknown ID,
            // including null, reaches the caller.
            return this.UptownStructDao.GetUptownStructInfo(autoId);
        }

        /// <summary>
        /// 根据结点ID删除结点及其所有下级子节点
        /// </summary>
        /// <param name="autoId">结点ID</param>
        /// <returns>影响行数</returns>
        public int DeleteUptownStructAndChildren(int autoId)
        {
            // Returns the row count that UptownStructDao reports for removing the node and its
            // descendants.
            return this.UptownStructDao.DeleteUptownStructAndChildren(autoId);
        }

        #endregion
    }
}
