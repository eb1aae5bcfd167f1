/*
 * Wraps the gate record DAO to read out-gate records that are waiting for upload and to set their
 * upload flag. Failures are logged and rethrown as a new wrapping exception. The list update
 * applies all items in one transaction.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Park.GateRecord
{
    public class GateRecordBusiness : GateRecordService
    {
        private GateRecordDao _gateRecordDao;

        private GateRecordDao GateRecordDao
        {
            get
            {
                if (_gateRecordDao == null)
                {
                    _gateRecordDao = ObjectFactory.GetDao<GateRecordDao>();
                }
                return _gateRecordDao;
            }
        }

        public List<GateRecordModel> GetUploadOutGateRecordList()
        {
            return this.GateRecordDao.GetUploadOutGateRecordList();
        }

        /// <summary>
        /// An error is logged and then rethrown wrapped, with the original exception kept as the
        /// inner exception.
        /// </summary>
        public void UpdateUploadFlag(GateRecordModel gateRecord)
        {
            try
            {
                this.GateRecordDao.UpdateUploadFlag(gateRecord);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("更新抬杆记录传送状态时出现错误。", e);
                throw new Exception("更新抬杆记录传送状态时出现错误。", e);
            }
        }

        /// <summary>
        /// A null list does nothing. The DAO is cast to DaoBase to control the transaction, so it
        /// must derive from DaoBase or the cast throws before any transaction starts. A failure on
        /// any item rolls back the items already updated, then the error is logged and rethrown. An
        /// empty list opens and commits an empty transaction.
        /// </summary>
        public void UpdateUploadFlag(List<GateRecordModel> list)
        {
            if (list != null)
            {
                DaoBase daoBase = (DaoBase)this.GateRecordDao;
                daoBase.BeginTransaction();
                try
                {
                    foreach (var item in list)
                    {
                        this.GateRecordDao.UpdateUploadFlag(item);
                    }
                    daoBase.CommitTransaction();
                }
                catch (Exception e)
                {
                    daoBase.RollbackTransaction();
                    Logger.GetRoot().Error("更新抬杆记录传送状态时出现错误。", e);
                    throw new Exception("更新抬杆记录传送状态时出现错误。", e);
                }
            }
        }
    }
}
