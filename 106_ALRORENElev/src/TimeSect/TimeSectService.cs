/*
 * Answers time-section detail queries by passing them to a TimeSectDao that PubFactory.GetDao
 * makes from this service's DbContext. The DAO is made when it is first needed and then kept, so
 * every call on one service uses the same DAO and connection.
 */
using System.Collections.Generic;
using ALROREN.Pub;
using TordeNia.Common.Data;
using ALROREN.Elev.Grant;

namespace ALROREN.Elev.TimeSect
{
    public class TimeSectService : ITimeSectService
    {
        #region 基础服务

        #region 属性

        // 数据库操作对象
        private DbContext _db;

        protected DbContext Db { get { return _db; } }

        private TimeSectDao _timeSectDao;

        private TimeSectDao TimeSectDao
        {
            get
            {
                // The DAO is made on the first query only; later calls reuse the same instance.
                if (_timeSectDao == null)
                {
                    _timeSectDao = PubFactory.GetDao<TimeSectDao>(Db);
                }
                return _timeSectDao;
            }
        }

        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="db">数据库操作对象</param>
        public TimeSectService(DbContext db)
        {
            _db = db;
        }

        #endregion

        /// <summary>
        /// 查询作息组件明细
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public List<TimeSectDModel> GetTimeSectDList(int groupId)
        {
            // Returns whatever list the DAO gives back, with no filtering or ordering added.
            return TimeSectDao.GetTimeSectDList(groupId);
        }
    }
}
