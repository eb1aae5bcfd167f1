/*
 * Service layer for asynchronous notice records: every public method forwards straight to
 * CloudAsyncNoticeDao and returns its result unchanged, with no checks or logic of its own. The
 * DAO is built lazily from the DbContext given to the constructor, so all calls on one instance
 * share that context.
 */
using ALROREN.Center.Comm.Data;
using System.Data.SqlClient;
using log4net;
using TordeNia.Common.Data;

namespace ALROREN.Pub.CloudAsyncNotice
{
    /// <summary>
    /// 服务层实现
    /// </summary>
    public class CloudAsyncNoticeService : ICloudAsyncNoticeService
    {
        #region 属性
        private DbContext _db;
        /// <summary>
        /// 查询
        /// </summary>
        protected DbContext Db
        {
            get { return _db; }
        }

        /// <summary>
        /// Cached DAO; it is null until the CloudAsyncNoticeDao property is first read.
        /// </summary>
        private CloudAsyncNoticeDao _cloudAsyncNoticeDao;
        private CloudAsyncNoticeDao CloudAsyncNoticeDao
        {
            get
            {
                // The DAO is created on first use and then reused, so the factory runs once per
                // service instance and the DAO stays bound to the context given at construction.
                if (_cloudAsyncNoticeDao == null)
                {
                    _cloudAsyncNoticeDao = PubFactory.GetDao<CloudAsyncNoticeDao>(this.Db);
                }
                return _cloudAsyncNoticeDao;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="db">数据库context</param>
        public CloudAsyncNoticeService(DbContext db)
        {
            // No null check is made on the context here.
            this._db = db;
        }
        #endregion

        #region 异步操作记录
        /// <summary>
        /// 根据ID获取异步操作记录信息
        /// </summary>
        /// <param name="noticeKey">异步操作记录ID</param>
        /// <returns>CloudAsyncNoticeModel</returns>
        public CloudAsyncNoticeModel GetCloudAsyncNotice(string noticeKey, string noticeType)
        {
            // noticeType is a string here but an int in the delete overload, so callers must pass
            // it in the matching form.
            return this.CloudAsyncNoticeDao.GetCloudAsyncNotice(noticeKey, noticeType);
        }
        /// <summary>
        /// 添加异步操作记录信息
        /// </summary>
        /// <param name="model">异步操作记录</param>
        /// <returns></returns>
        public int AddCloudAsyncNotice(CloudAsyncNoticeModel model)
        {
            return this.CloudAsyncNoticeDao.AddCloudAsyncNotice(model);
        }
        /// <summary>
        /// 删除异步操作记录
        /// </summary>
        /// <param name="autoId">异步操作记录唯一表示</param>
        /// <returns>int</returns>
        public int DeleteCloudAsyncNotice(int autoId)
        {
            return this.CloudAsyncNoticeDao.DeleteCloudAsyncNotice(autoId);
        }
        /// <summary>
        /// 删除异步操作记录
        /// </summary>
        /// <param name=" noticeKey">异步操作记录唯一表示</param>
        /// <param name="noticeType">异步类型： 1-车辆入场，2-车辆出场</param>
        /// <returns>int</returns>
        public int DeleteCloudAsyncNotice(string noticeKey, int noticeType)
        {
            // This overload removes by notice key and type, for callers that do not hold the
            // AutoID.
            return this.CloudAsyncNoticeDao.DeleteCloudAsyncNotice(noticeKey, noticeType);
        }
        #endregion
    }
}
