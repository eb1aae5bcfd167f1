/*
 * Serves system log lookups by passing each call straight to a SysLogDao. The DAO is fetched from
 * ObjectFactory on first use and then reused by the same instance for all three queries: by
 * sequence number, by time, and by condition.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Pub.Operator;

namespace tordenia.os.Park.Log
{
    /// <summary>
    /// 日志相关业务处理类
    /// </summary>
    public class LogBusiness : LogService
    {
        private SysLogDao _sysLogDao;

        /// <summary>
        /// Lazily creates the DAO on first access and returns the same instance on every later
        /// call.
        /// </summary>
        private SysLogDao SysLogDao
        {
            get
            {
                if (_sysLogDao == null)
                {
                    _sysLogDao = ObjectFactory.GetDao<SysLogDao>();
                }
                return _sysLogDao;
            }
        }

        /// <summary>
        /// 获取指定的系统日志
        /// </summary>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        public SysLogModel GetSysLog(long seqNo)
        {
            return this.SysLogDao.GetSysLog(seqNo);
        }

        /// <summary>
        /// 获取指定时间后的日志列表
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public List<SysLogModel> GetSysLogListAfter(DateTime date)
        {
            // Which side of the boundary date is included is decided by the DAO.
            return this.SysLogDao.GetSysLogListAfter(date);
        }

        /// <summary>
        /// 获取指定条件的日志列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public List<SysLogModel> GetSysLogList(SysLogConditionModel condition)
        {
            // Filtering and the defaults for empty condition fields are applied by the DAO, not
            // here.
            return this.SysLogDao.GetSysLogList(condition);
        }
    }
}
