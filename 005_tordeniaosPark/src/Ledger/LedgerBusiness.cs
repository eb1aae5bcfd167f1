/*
 * Serves vehicle ledger reads by forwarding each call to one of two DAOs, which are obtained from
 * ObjectFactory on first use and cached in fields for the life of this instance. Each public
 * method logs any exception with the root logger and then throws a new Exception that carries only
 * a message, so callers never see the original exception type.
 */
using System;
using System.Collections.Generic;

using tordenia.os.Util;

namespace tordenia.os.Park.Ledger
{
    public class LedgerBusiness : LedgerService
    {
        #region DAO对象的初始化

        private LedgerLasterDao _ledgerLasterDao;
        private LedgerDao _ledgerDao;

        private LedgerLasterDao LedgerLasterDao
        {
            get
            {
                // The DAO is created only on first access; later calls reuse the same cached
                // instance.
                if (null == _ledgerLasterDao)
                {
                    _ledgerLasterDao = ObjectFactory.GetDao<LedgerLasterDao>();
                }
                return _ledgerLasterDao;
            }

        }

        private LedgerDao LedgerDao
        {
            get
            {
                if (null == _ledgerDao)
                {
                    _ledgerDao = ObjectFactory.GetDao<LedgerDao>();
                }
                return _ledgerDao;
            }

        }

        #endregion

        #region LedgerService Members

        /// <summary>
        /// 获取数据库中所有的车辆登记台账信息
        /// </summary>
        /// <returns>数据库中所有的车辆登记台账信息</returns>
        public List<LedgerLasterModel> GetLedgerLasterList()
        {
            try
            {
                return LedgerLasterDao.GetLedgerLasterList();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取所有的车辆登记台账信息时出现错误。", ex);
                // The new exception has no inner exception, so the original details survive only
                // in the log entry written on the line above.
                throw new Exception("获取所有的车辆登记台账信息时出现错误。");
            }
        }
        /// <summary>
        /// 获取车辆登记台账信息
        /// </summary>
        /// <param name="cardInID">车辆登记的编号</param>
        /// <returns>车辆登记台账信息</returns>
        public LedgerModel GetLedger(Int64 cardInID)
        {
            try
            {
                return LedgerDao.GetLedger(cardInID);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取车辆进出台账信息【{0}】时出现错误。", cardInID), ex);
                throw new Exception(string.Format("获取车辆进出台账信息【{0}】时出现错误。", cardInID));
            }
        }

        #endregion
    }
}
