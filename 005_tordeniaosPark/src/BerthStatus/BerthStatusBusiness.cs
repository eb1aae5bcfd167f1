/*
 * Serves berth-status queries by forwarding each call unchanged to a BerthStatusDao obtained from
 * ObjectFactory. Each instance holds one DAO, created on first use, and adds no filtering, caching
 * or error handling of its own. Results, nulls and exceptions are whatever the DAO produces.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Park.BerthStatus
{
    public class BerthStatusBusiness : BerthStatusService
    {
        private BerthStatusDao _berthStatusDao;

        private BerthStatusDao BerthStatusDao
        {
            get
            {
                // Creates the DAO on first access and reuses it afterwards; every public method
                // goes through this property rather than reading the field directly.
                if (_berthStatusDao == null)
                {
                    _berthStatusDao = ObjectFactory.GetDao<BerthStatusDao>();
                }
                return _berthStatusDao;
            }
        }

        public BerthStatusModel GetStatusByID(long seqNo)
        {
            return this.BerthStatusDao.GetStatusByID(seqNo);
        }

        public BerthStatusModel GetCurrentStatusByBerthNo(string berthNo)
        {
            return this.BerthStatusDao.GetCurrentStatusByBerthNo(berthNo);
        }

        public List<BerthStatusModel> GetCurrentStatusList(BerthStatusConditionModel condition)
        {
            return this.BerthStatusDao.GetCurrentStatusList(condition);
        }

        /// <summary>
        /// 获取指定时间为开始时间的车位统计列表
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public List<BerthStatusModel> GetHistoryStatusListAfter(DateTime date)
        {
            return this.BerthStatusDao.GetHistoryStatusListAfter(date);
        }

        public List<BerthStatusModel> GetHistoryStatusList(BerthStatusConditionModel condition)
        {
            return this.BerthStatusDao.GetHistoryStatusList(condition);
        }
    }
}
