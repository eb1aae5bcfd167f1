/*
 * Forwards daily summary queries for a begin–end range to a TotalDao. The DAO is fetched from
 * ObjectFactory on first use and cached in _totalDao for later calls.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Park.Total
{
    /// <summary>
    /// 汇总相关的业务处理
    /// </summary>
    public class TotalBusiness : TotalService
    {
        private TotalDao _totalDao;

        private TotalDao TotalDao
        {
            get
            {
                // The DAO is looked up only while the field is still null. After that, every call
                // reuses the same instance.
                if (_totalDao == null)
                {
                    _totalDao = ObjectFactory.GetDao<TotalDao >();
                }
                return _totalDao;
            }
        }

        /// <summary>
        ///  日消费汇总
        /// </summary>
        /// <returns></returns>
        public Park_Day_Brief_Model DayBriefQuery(DateTime begin,DateTime end)
        {
            // Both methods pass the range through unchanged and return the DAO's result as it
            // comes.
            return TotalDao.DayBriefQuery(begin, end);
        }

         /// <summary>
        ///  日消费汇总(扩展)
        /// </summary>
        /// <returns></returns>
        public Park_Day_Brief_Model DayBriefExt(DateTime begin, DateTime end)
        {
            return TotalDao.DayBriefExt(begin, end);
        }
    }
}
