using System.Collections.Generic;
using ALROREN.Pub;
using TordeNia.Common.Data;

namespace ALROREN.Elev.Grant
{
    /// <summary>
    /// Answers grant detail queries by passing them to a GrantDao that PubFactory.GetDao makes from
    /// this service's DbContext. The DAO is made when it is first needed and then kept for the
    /// service's lifetime.
    /// </summary>
    public class GrantService : IGrantService
    {
        #region 基础服务

        #region 属性

        // 数据库操作对象
        private DbContext _db;

        /// <summary>
        /// The DbContext is not used here except to build the DAO, so every query goes through the
        /// connection the service was given.
        /// </summary>
        protected DbContext Db { get { return _db; } }

        private GrantDao _grantDao;

        private GrantDao GrantDao
        {
            get
            {
                // The DAO is made on the first query only; later calls reuse the same instance.
                if (_grantDao == null)
                {
                    _grantDao = PubFactory.GetDao<GrantDao>(Db);
                }
                return _grantDao;
            }
        }

        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="db">数据库操作对象</param>
        public GrantService(DbContext db)
        {
            _db = db;
        }

        #endregion

        /// <summary>
        /// 查询授权明细
        /// </summary>
        /// <param name="grantId"></param>
        /// <returns></returns>
        public List<GrantDModel> GetGrantDList(int grantId)
        {
            return GrantDao.GetGrantDList(grantId);
        }
    }
}
